/*
 * Builds and opens the right-click menu that the history list shows when exactly one entry is
 * selected, reading the selected CommunicationEvent and the shared ServicesClient state to decide
 * which actions appear, which are enabled and which click handlers they get. The work runs in one
 * pass: read service capabilities, create every menu item up front, add the always-present items,
 * then add or hide items based on the entry's remote participants and the contact behind the first
 * of them. Call, video and conference items are then limited by the audio and video capabilities,
 * and voicemail delete, restore and purge items by the availability flags. Known WPF and client
 * failures are logged and rethrown as ClientError.
 */
namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Management;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using log4net;
    using Calranex.Uc.Clients.Common.WpfServicesClient;
    using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
    using Calranex.Uc.Clients.Common.WpfUtilities.Converters;
    using Calranex.Uc.Clients.Common.WpfUtilities.Errors;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
    using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;

    /// <summary>
    /// Control for displaying a list of calls.
    /// </summary>
    public partial class HistoryListControl : ListView
    {
        /// <summary>
        /// Creates the single item selected menu.
        /// </summary>
        private void CreateSingleItemSelectedMenu()
        {
            // Each debug and error message is written only when its log level is on. The same
            // guard is repeated before every log call in the method.
            if (log.IsDebugEnabled)
            {
                log.Debug("CreateSingleItemSelectedMenu starting  ");
            }

            try
            {
                // Runs before any item is built, so the command parameters are up to date for the
                // selection this menu is built for.
                RefreshCommunicationEventCommandParameters();

                if (log.IsDebugEnabled)
                {
                    log.Debug("CreateSingleItemSelectedMenu Getting selected contact");
                }

                // A new ContextMenu is created on every call and replaces the control's previous
                // one. Handlers attached to items of an older menu do not carry over.
                ContextMenu optionsMenu = new ContextMenu();
                optionsMenu.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.MELLATRA.Styles.ContextMenus.Default") as Style;
                this.ContextMenu = optionsMenu;
                this.ContextMenu.Items.Clear();

                // Null when nothing is selected or the selection is not a CommunicationEvent.
                // Later checks test for null before reading RemoteParticipants.
                CommunicationEvent selectedHistoryItem = this.SelectedItem as CommunicationEvent;

                // These flags stay false unless the services client is Started. They are applied
                // near the end of the method, so a client that is not started leaves the call,
                // video call and conference items disabled.
                bool startAudioConversation = false;
                bool startVideoConversation = false;
                bool isDelMenuavailable = false;
                bool isRestoreMenuavailable = false;
                bool isPurgeMenuavailable = false;

                if (ServicesClient.Instance.State == ServicesClientState.Started)
                {
                    startAudioConversation = ServicesClient.Instance.ConversationManager.Capabilities.StartAudioConversation;
                    startVideoConversation = ServicesClient.Instance.ConversationManager.Capabilities.StartVideoConversation;
                    // The delete, restore and purge availability is looked up only for voicemail
                    // history. The flags are applied to the items only under the same voicemail
                    // check further down.
                    if (this.HistoryEventType == CommunicationHistoryType.Voicemail)
                    {
                        isDelMenuavailable = isDeleteMenuAvailable("Delete", 1);
                        isRestoreMenuavailable = isDeleteMenuAvailable("Restore", 1);
                        isPurgeMenuavailable = isDeleteMenuAvailable("Purge", 1);
                    }
                }

                // Separators are created visible and added to the menu later. The branches below
                // may collapse them so that no empty group is left between sections.
                Separator sepPhoneType = new Separator();
                sepPhoneType.Visibility = Visibility.Visible;
                sepPhoneType.Margin = new Thickness(0, 2, 0, 2);

                Separator sepMarkRead = new Separator();
                sepMarkRead.Visibility = Visibility.Visible;
                sepMarkRead.Margin = new Thickness(0, 2, 0, 2);

                Separator sepViewContactCard = new Separator();
                sepViewContactCard.Visibility = Visibility.Visible;
                sepViewContactCard.Margin = new Thickness(0, 2, 0, 2);

                // The top-level call item gets only a tooltip here. Its header is set later,
                // either as a plain label or with a number or phone type appended, depending on
                // which participant branch runs.
                MenuItem miPlaceCall = new MenuItem();
                Image iPlaceCall = new Image();
                iPlaceCall.Source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.CallOriginal") as ImageSource;
                iPlaceCall.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style;
                miPlaceCall.Icon = iPlaceCall;
                // Underscores in WPF menu headers mark access keys, and a tooltip does not
                // interpret them, so they are stripped from the tooltip text.
                miPlaceCall.ToolTip = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCall") as string).Replace("_", string.Empty);
                optionsMenu.Items.Add(miPlaceCall);

                // The four audio sub-items (business, mobile, home, other) are always built but
                // become children of the call item only in the multi-number contact branch.
                MenuItem miBusinessPhone = new MenuItem();
                Image iBus = new Image();
                iBus.Source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.BusinesPhoneOriginal") as ImageSource;
                iBus.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style;
                miBusinessPhone.Icon = iBus;
                miBusinessPhone.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Business") as string;
                // Compares the string form of the system control text color with two exact ARGB
                // strings. When the text color matches either one, this sub-item gets a black
                // background. The same test is repeated for each phone sub-item.
                if (System.Windows.SystemColors.ControlTextColor.ToString() == "#FFFFFFFF" || System.Windows.SystemColors.ControlTextColor.ToString() == "#FF00FF00")
                {
                    miBusinessPhone.Background = Brushes.Black;
                }

                MenuItem miMobilePhone = new MenuItem();
                Image iMob = new Image();
                iMob.Source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.MobilePhoneOriginal") as ImageSource;
                iMob.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style;
                miMobilePhone.Icon = iMob;
                miMobilePhone.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Mobile") as string;
                if (System.Windows.SystemColors.ControlTextColor.ToString() == "#FFFFFFFF" || System.Windows.SystemColors.ControlTextColor.ToString() == "#FF00FF00")
                {
                    miMobilePhone.Background = Brushes.Black;
                }

                MenuItem miHomePhone = new MenuItem();
                Image iHom = new Image();
                iHom.Source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.HomePhoneOriginal") as ImageSource;
                iHom.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style;
                miHomePhone.Icon = iHom;
                miHomePhone.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Home") as string;
                if (System.Windows.SystemColors.ControlTextColor.ToString() == "#FFFFFFFF" || System.Windows.SystemColors.ControlTextColor.ToString() == "#FF00FF00")
                {
                    miHomePhone.Background = Brushes.Black;
                }

                MenuItem miOtherPhone = new MenuItem();
                Image iOthPhone = new Image();
                iOthPhone.Source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.CallOriginal") as ImageSource;
                iOthPhone.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style;
                miOtherPhone.Icon = iOthPhone;
                miOtherPhone.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Other") as string;
                if (System.Windows.SystemColors.ControlTextColor.ToString() == "#FFFFFFFF" || System.Windows.SystemColors.ControlTextColor.ToString() == "#FF00FF00")
                {
                    miOtherPhone.Background = Brushes.Black;
                }

                // The video call item is always created, and later code sets its header, handlers
                // and enabled state. It is added to the menu only when the client is not
                // virtualized, so in a virtualized session those settings have no visible effect.
                MenuItem miPlaceVideoCall = new MenuItem();
                Image iPlaceVideoCall;
                if (!ServicesClient.Instance.Virtualized)
                {
                    iPlaceVideoCall = new Image();
                    iPlaceVideoCall.Source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.VideoOriginal") as ImageSource;
                    iPlaceVideoCall.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style;
                    miPlaceVideoCall.Icon = iPlaceVideoCall;
                    miPlaceVideoCall.ToolTip = (Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCall") as string).Replace("_", string.Empty);
                    optionsMenu.Items.Add(miPlaceVideoCall);
                }

                // The video sub-items mirror the audio ones and share their icons and header
                // resources. They are attached to the video call item only in the multi-number
                // contact branch.
                MenuItem miVideoCallBusinessPhone = new MenuItem();
                Image iVideoBusinessPhone = new Image();
                iVideoBusinessPhone.Source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.BusinesPhoneOriginal") as ImageSource;
                iVideoBusinessPhone.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style;
                miVideoCallBusinessPhone.Icon = iVideoBusinessPhone;
                miVideoCallBusinessPhone.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Business") as string;
                if (System.Windows.SystemColors.ControlTextColor.ToString() == "#FFFFFFFF" || System.Windows.SystemColors.ControlTextColor.ToString() == "#FF00FF00")
                {
                    miVideoCallBusinessPhone.Background = Brushes.Black;
                }

                MenuItem miVideoCallMobilePhone = new MenuItem();
                Image iVideoMobilePhone = new Image();
                iVideoMobilePhone.Source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.MobilePhoneOriginal") as ImageSource;
                iVideoMobilePhone.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style;
                miVideoCallMobilePhone.Icon = iVideoMobilePhone;
                miVideoCallMobilePhone.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Mobile") as string;
                if (System.Windows.SystemColors.ControlTextColor.ToString() == "#FFFFFFFF" || System.Windows.SystemColors.ControlTextColor.ToString() == "#FF00FF00")
                {
                    miVideoCallMobilePhone.Background = Brushes.Black;
                }

                MenuItem miVideoCallHomePhone = new MenuItem();
                Image iVideoHomePhone = new Image();
                iVideoHomePhone.Source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.HomePhoneOriginal") as ImageSource;
                iVideoHomePhone.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style;
                miVideoCallHomePhone.Icon = iVideoHomePhone;
                miVideoCallHomePhone.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Home") as string;
                if (System.Windows.SystemColors.ControlTextColor.ToString() == "#FFFFFFFF" || System.Windows.SystemColors.ControlTextColor.ToString() == "#FF00FF00")
                {
                    miVideoCallHomePhone.Background = Brushes.Black;
                }

                MenuItem miVideoCallOtherPhone = new MenuItem();
                Image iVideoOtherPhone = new Image();
                iVideoOtherPhone.Source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.CallOriginal") as ImageSource;
                iVideoOtherPhone.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style;
                miVideoCallOtherPhone.Icon = iVideoOtherPhone;
                miVideoCallOtherPhone.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.PhoneType.Other") as string;
                if (System.Windows.SystemColors.ControlTextColor.ToString() == "#FFFFFFFF" || System.Windows.SystemColors.ControlTextColor.ToString() == "#FF00FF00")
                {
                    miVideoCallOtherPhone.Background = Brushes.Black;
                }

                // Send IM is always added here. It is collapsed later when there is no usable
                // contact and disabled when the contact has no Uri.
                MenuItem miSendIM = new MenuItem();
                Image iSendIM = new Image();
                iSendIM.Source = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Images.Image.IMOriginal") as ImageSource;
                iSendIM.Style = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfResourceLibrary.Common.Styles.Images.ContextMenuIcon") as Style;
                miSendIM.Icon = iSendIM;
                miSendIM.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.SendIM") as string;
                optionsMenu.Items.Add(miSendIM);

                MenuItem miConferenceWith = new MenuItem();
                miConferenceWith.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.ConferenceWith") as string;

                // A conferencing submenu is built only when the client is started and at least one
                // local voice conversation exists. Otherwise the item is added disabled.
                if ((ServicesClient.Instance.State == ServicesClientState.Started) && (ServicesClient.Instance.ConversationManager.LocalVoiceConversations.Count > 0))
                {
                    // Passed by ref, so the callee may replace the MenuItem. The item added to the
                    // menu below is whatever this variable holds after the call.
                    this.ConstructConferencingMenu(ref miConferenceWith);
                }
                else
                {
                    miConferenceWith.IsEnabled = false;
                }

                optionsMenu.Items.Add(miConferenceWith);
                optionsMenu.Items.Add(sepPhoneType);

                MenuItem miMarkRead = new MenuItem();
                miMarkRead.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuHeader.MarkRead") as string;

                MenuItem miMarkUnread = new MenuItem();
                miMarkUnread.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuHeader.Unread") as string;

                // Mark read and unread apply only to voicemail. Just one of the two is shown: Mark
                // Read for an unread entry, Mark Unread for a read one or when nothing is
                // selected.
                if (this.HistoryEventType == CommunicationHistoryType.Voicemail)
                {
                    miMarkRead.Click += new RoutedEventHandler(this.OnClickMarkReadHistoryEvents);
                    miMarkUnread.Click += new RoutedEventHandler(this.OnClickMarkUnreadHistoryEvents);

                    if (selectedHistoryItem != null && !selectedHistoryItem.Read)
                    {
                        optionsMenu.Items.Add(miMarkRead);
                    }
                    else
                    {
                        optionsMenu.Items.Add(miMarkUnread);
                    }
                    optionsMenu.Items.Add(sepMarkRead);
                }

                MenuItem miViewContactCard = new MenuItem();
                miViewContactCard.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.ViewContactCard") as string;

                // View Contact Card and its separator are added only for exactly one remote
                // participant. They may still be collapsed below if that participant lacks a
                // contact or a display name.
                if (selectedHistoryItem != null && selectedHistoryItem.RemoteParticipants != null && selectedHistoryItem.RemoteParticipants.Count == 1)
                {
                    optionsMenu.Items.Add(miViewContactCard);
                    optionsMenu.Items.Add(sepViewContactCard);
                }

                // All three items get localized headers, but only Delete, or the Restore and Purge
                // pair, is added and wired, depending on isDeletedItems.
                MenuItem miDeleteCallEvent = new MenuItem();
                miDeleteCallEvent.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.Delete") as string;

                MenuItem miRestoreCallEvent = new MenuItem();
                miRestoreCallEvent.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuHeader.RestoreSingleRecord") as string;

                MenuItem miPurgeCallEvent = new MenuItem();
                miPurgeCallEvent.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuHeader.PurgeSingleRecord") as string;

                if (!isDeletedItems())
                {
                    miDeleteCallEvent.Click += new RoutedEventHandler(this.OnClickDeleteHistoryEvents);
                    optionsMenu.Items.Add(miDeleteCallEvent);
                }
                else
                {
                    miRestoreCallEvent.Click += new RoutedEventHandler(this.OnClickRestoreHistoryEvents);
                    miPurgeCallEvent.Click += new RoutedEventHandler(this.OnClickPurgeHistoryEvents);

                    optionsMenu.Items.Add(miRestoreCallEvent);
                    optionsMenu.Items.Add(miPurgeCallEvent);
                }

                // Selects the no-usable-contact path: no selection, no participant list, an empty
                // list, or a single participant without a contact. The checks run left to right
                // and stop at the first true one, so the index into the list is reached only when
                // its count is 1. Two or more participants, or one participant with a contact, go
                // to the else branch.
                if (selectedHistoryItem == null || selectedHistoryItem.RemoteParticipants == null || selectedHistoryItem.RemoteParticipants.Count == 0 || (selectedHistoryItem.RemoteParticipants.Count == 1 && selectedHistoryItem.RemoteParticipants[0].Contact == null))
                {
                    // Without a contact there is no one to message and no card to open, so Send
                    // IM, View Contact Card and its separator are hidden rather than disabled.
                    miSendIM.Visibility = Visibility.Collapsed;
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Disabling Send IM - Contact is null in History record   ");
                    }

                    miViewContactCard.Visibility = Visibility.Collapsed;
                    sepViewContactCard.Visibility = Visibility.Collapsed;

                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Disabling View Contact Card - Contact is null in History record   ");
                    }
                    // A single contactless participant can still be called when it has a non-empty
                    // voice media address. Any other contactless case hides the call, video and
                    // conference items along with the separator after them.
                    if (selectedHistoryItem != null && selectedHistoryItem.RemoteParticipants != null && selectedHistoryItem.RemoteParticipants.Count == 1 && (selectedHistoryItem.RemoteParticipants[0] != null && !string.IsNullOrEmpty(selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress())))
                    {
                        // With call-with-edit enabled the headers stay as plain labels. Otherwise
                        // the address is appended, e.g. an address of "1001" gives "<PlaceCall
                        // label> (1001)".
                        if (RegistryLookupUtils.IsEnabledCallwithEdit)
                        {
                            miPlaceCall.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCall");
                            miPlaceVideoCall.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCall");
                        }
                        else
                        {
                            miPlaceCall.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCall") as string + " (" + selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress() + ")";
                            miPlaceVideoCall.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCall") as string + " (" + selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress() + ")";
                        }

                        // Only here, on the contactless path, do the call items get their click
                        // handlers. In the hidden case below they stay without handlers.
                        miPlaceCall.Click += new RoutedEventHandler(this.OnClickMenuItemMakeCall);
                        miPlaceVideoCall.Click += new RoutedEventHandler(this.OnClickMenuItemMakeVideoCall);
                    }
                    else
                    {
                        // Collapsing sepPhoneType as well avoids a separator directly under Send
                        // IM when all the call-related items above it are gone.
                        miPlaceCall.Visibility = Visibility.Collapsed;
                        miPlaceVideoCall.Visibility = Visibility.Collapsed;
                        miConferenceWith.Visibility = Visibility.Collapsed;
                        sepPhoneType.Visibility = Visibility.Collapsed;
                    }

                    if (log.IsDebugEnabled)
                    {
                        log.Debug("Setting Contact Name to Unknown - contact is null in History record   ");
                    }
                }
                else
                {
                    // On the contact path the headers are reset to the plain localized labels.
                    // Branches below may append a phone type to them.
                    miPlaceCall.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceCall") as string;
                    miPlaceVideoCall.Header = Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.MenuHeader.Common.PlaceVideoCall") as string;
                    // The card click is wired only for a single participant whose contact has a
                    // display name that is not blank after trimming. A blank or whitespace name
                    // hides the card item and its separator.
                    if (selectedHistoryItem != null && selectedHistoryItem.RemoteParticipants.Count == 1 && selectedHistoryItem.RemoteParticipants[0].Contact != null && selectedHistoryItem.RemoteParticipants[0].Contact.DisplayName != null && selectedHistoryItem.RemoteParticipants[0].Contact.DisplayName.Trim().Length > 0)
                    {
                        miViewContactCard.Click += new RoutedEventHandler(this.OnClickViewContact);
                    }
                    else
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("Creating Unknown contact name header for context menu");
                        }

                        miViewContactCard.Visibility = Visibility.Collapsed;
                        sepViewContactCard.Visibility = Visibility.Collapsed;
                    }

                    // When the first participant's contact has more than one phone number and
                    // call-with-edit is off, the call and video items become submenus with one
                    // entry per non-empty number. Each entry's tooltip shows its number.
                    if (selectedHistoryItem.RemoteParticipants[0].Contact != null && selectedHistoryItem.RemoteParticipants[0].Contact.PhoneNumbers.Count > 1 && (!RegistryLookupUtils.IsEnabledCallwithEdit))
                    {
                        //// Audio and video call for Business Phone
                        if (selectedHistoryItem.RemoteParticipants[0].Contact.BusinessPhone != null && selectedHistoryItem.RemoteParticipants[0].Contact.BusinessPhone.Length > 0)
                        {
                            miBusinessPhone.Click += new RoutedEventHandler(this.OnClickMenuItemMakeCall);
                            miBusinessPhone.ToolTip = selectedHistoryItem.RemoteParticipants[0].Contact.BusinessPhone;
                            miVideoCallBusinessPhone.Click += new RoutedEventHandler(this.OnClickMenuItemMakeVideoCall);
                            miVideoCallBusinessPhone.ToolTip = selectedHistoryItem.RemoteParticipants[0].Contact.BusinessPhone;
                            // Marks the number the entry's voice media address matches, on both
                            // the audio and video entries. Equals is an exact, case-sensitive
                            // string comparison, so "1001" checks the business entry only if
                            // BusinessPhone is also exactly "1001".
                            if ((selectedHistoryItem.RemoteParticipants[0] != null) && (selectedHistoryItem.RemoteParticipants[0].Contact != null) && (selectedHistoryItem.RemoteParticipants[0].Contact.BusinessPhone != null) && (selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress() != null) && (selectedHistoryItem.RemoteParticipants[0].Contact.BusinessPhone.Equals(selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress())))
                            {
                                miBusinessPhone.IsChecked = true;
                                miVideoCallBusinessPhone.IsChecked = true;
                            }
                        }
                        else
                        {
                            // An empty or null business number hides both the audio and video
                            // business entries instead of showing entries with no number to dial.
                            // The home, mobile and other blocks below follow the same rule.
                            miBusinessPhone.Visibility = Visibility.Collapsed;
                            miVideoCallBusinessPhone.Visibility = Visibility.Collapsed;
                        }

                        //// Audio and video call for Home Phone
                        if (selectedHistoryItem.RemoteParticipants[0].Contact.HomePhone != null && selectedHistoryItem.RemoteParticipants[0].Contact.HomePhone.Length > 0)
                        {
                            miHomePhone.Click += new RoutedEventHandler(this.OnClickMenuItemMakeCall);
                            miHomePhone.ToolTip = selectedHistoryItem.RemoteParticipants[0].Contact.HomePhone;
                            miVideoCallHomePhone.Click += new RoutedEventHandler(this.OnClickMenuItemMakeVideoCall);
                            miVideoCallHomePhone.ToolTip = selectedHistoryItem.RemoteParticipants[0].Contact.HomePhone;
                            if ((selectedHistoryItem.RemoteParticipants[0] != null) && (selectedHistoryItem.RemoteParticipants[0].Contact != null) && (selectedHistoryItem.RemoteParticipants[0].Contact.HomePhone != null) && (selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress() != null) && (selectedHistoryItem.RemoteParticipants[0].Contact.HomePhone.Equals(selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress())))
                            {
                                miHomePhone.IsChecked = true;
                                miVideoCallHomePhone.IsChecked = true;
                            }
                        }
                        else
                        {
                            miHomePhone.Visibility = Visibility.Collapsed;
                            miVideoCallHomePhone.Visibility = Visibility.Collapsed;
                        }

                        //// Audio and video call for Mobile Phone
                        if (selectedHistoryItem.RemoteParticipants[0].Contact.MobilePhone != null && selectedHistoryItem.RemoteParticipants[0].Contact.MobilePhone.Length > 0)
                        {
                            miMobilePhone.Click += new RoutedEventHandler(this.OnClickMenuItemMakeCall);
                            miMobilePhone.ToolTip = selectedHistoryItem.RemoteParticipants[0].Contact.MobilePhone;
                            miVideoCallMobilePhone.Click += new RoutedEventHandler(this.OnClickMenuItemMakeVideoCall);
                            miVideoCallMobilePhone.ToolTip = selectedHistoryItem.RemoteParticipants[0].Contact.MobilePhone;
                            if ((selectedHistoryItem.RemoteParticipants[0] != null) && (selectedHistoryItem.RemoteParticipants[0].Contact != null) && (selectedHistoryItem.RemoteParticipants[0].Contact.MobilePhone != null) && (selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress() != null) && (selectedHistoryItem.RemoteParticipants[0].Contact.MobilePhone.Equals(selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress())))
                            {
                                miMobilePhone.IsChecked = true;
                                miVideoCallMobilePhone.IsChecked = true;
                            }
                        }
                        else
                        {
                            miMobilePhone.Visibility = Visibility.Collapsed;
                            miVideoCallMobilePhone.Visibility = Visibility.Collapsed;
                        }

                        //// Audio and video call for Other Phone
                        if (selectedHistoryItem.RemoteParticipants[0].Contact.OtherPhone != null && selectedHistoryItem.RemoteParticipants[0].Contact.OtherPhone.Length > 0)
                        {
                            miOtherPhone.Click += new RoutedEventHandler(this.OnClickMenuItemMakeCall);
                            miOtherPhone.ToolTip = selectedHistoryItem.RemoteParticipants[0].Contact.OtherPhone;
                            miVideoCallOtherPhone.Click += new RoutedEventHandler(this.OnClickMenuItemMakeVideoCall);
                            miVideoCallOtherPhone.ToolTip = selectedHistoryItem.RemoteParticipants[0].Contact.OtherPhone;
                            if ((selectedHistoryItem.RemoteParticipants[0] != null) && (selectedHistoryItem.RemoteParticipants[0].Contact != null) && (selectedHistoryItem.RemoteParticipants[0].Contact.OtherPhone != null) && (selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress() != null) && (selectedHistoryItem.RemoteParticipants[0].Contact.OtherPhone.Equals(selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress())))
                            {
                                miOtherPhone.IsChecked = true;
                                miVideoCallOtherPhone.IsChecked = true;
                            }
                        }
                        else
                        {
                            miOtherPhone.Visibility = Visibility.Collapsed;
                            miVideoCallOtherPhone.Visibility = Visibility.Collapsed;
                        }

                        // Submenu order is fixed as business, mobile, home, other. This differs
                        // from the order in which the numbers were checked above.
                        if (!RegistryLookupUtils.IsEnabledCallwithEdit)
                        {
                            miPlaceCall.Items.Add(miBusinessPhone);
                            miPlaceCall.Items.Add(miMobilePhone);
                            miPlaceCall.Items.Add(miHomePhone);
                            miPlaceCall.Items.Add(miOtherPhone);
                            miPlaceVideoCall.Items.Add(miVideoCallBusinessPhone);
                            miPlaceVideoCall.Items.Add(miVideoCallMobilePhone);
                            miPlaceVideoCall.Items.Add(miVideoCallHomePhone);
                            miPlaceVideoCall.Items.Add(miVideoCallOtherPhone);
                        }

                        // The contact, parent item and handler are passed on so more entries can
                        // be added under the video item first, then under the call item, each with
                        // its own custom-call click handler.
                        Contact selContact = selectedHistoryItem.RemoteParticipants[0].Contact;
                        this.CreateCustomCallMenuItems(selContact, miPlaceVideoCall, new RoutedEventHandler(this.OnClickCustomMenuVideoCallEvent));
                        this.CreateCustomCallMenuItems(selContact, miPlaceCall, new RoutedEventHandler(this.OnClickCustomMenuVoiceCallEvent));
                    }
                    else if ((selectedHistoryItem.RemoteParticipants.Count == 0) || (selectedHistoryItem.RemoteParticipants[0].Contact == null))
                    {
                        miPlaceCall.IsEnabled = false;
                        miPlaceVideoCall.IsEnabled = false;
                        miConferenceWith.IsEnabled = false;
                    }
                    else
                    {
                        // Used when the contact has one phone number or fewer, or when
                        // call-with-edit is on. The converter returns a phone-type label for the
                        // participant's current voice address, and an empty result disables the
                        // call, video and conference items.
                        string phoneType = CommunicationEventNameConverter.GetPhoneType(selectedHistoryItem.RemoteParticipants[0], selectedHistoryItem.RemoteParticipants[0].GetVoiceMediaAddress());

                        if (!string.IsNullOrEmpty(phoneType))
                        {
                            // With call-with-edit on, the header and tooltip keep their plain text
                            // and only the handlers are attached.
                            if (RegistryLookupUtils.IsEnabledCallwithEdit)
                            {
                                miPlaceCall.Header = miPlaceCall.Header;
                                miPlaceCall.ToolTip = miPlaceCall.ToolTip;
                                miPlaceCall.Click += new RoutedEventHandler(this.OnClickMenuItemMakeCall);

                                miPlaceVideoCall.Header = miPlaceVideoCall.Header;
                                miPlaceVideoCall.ToolTip = miPlaceVideoCall.ToolTip;
                                miPlaceVideoCall.Click += new RoutedEventHandler(this.OnClickMenuItemMakeVideoCall);
                            }
                            else
                            {
                                // Otherwise the phone type is appended to both header and tooltip.
                                // For example, a phoneType of "Mobile" turns a "Place call"
                                // tooltip into "Place call (Mobile)".
                                miPlaceCall.Header = miPlaceCall.Header + " (" + phoneType + ")";
                                miPlaceCall.ToolTip = miPlaceCall.ToolTip + " (" + phoneType + ")";
                                miPlaceCall.Click += new RoutedEventHandler(this.OnClickMenuItemMakeCall);

                                miPlaceVideoCall.Header = miPlaceVideoCall.Header + " (" + phoneType + ")";
                                miPlaceVideoCall.ToolTip = miPlaceVideoCall.ToolTip + " (" + phoneType + ")";
                                miPlaceVideoCall.Click += new RoutedEventHandler(this.OnClickMenuItemMakeVideoCall);
                            }
                        }
                        else
                        {
                            miPlaceCall.IsEnabled = false;
                            miPlaceVideoCall.IsEnabled = false;
                            miConferenceWith.IsEnabled = false;
                        }
                    }

                    // Send IM needs a first participant whose contact has a non-empty Uri. Without
                    // one the item stays visible but disabled.
                    if (selectedHistoryItem.RemoteParticipants.Count > 0 && selectedHistoryItem.RemoteParticipants[0].Contact != null && selectedHistoryItem.RemoteParticipants[0].Contact.Uri != null && selectedHistoryItem.RemoteParticipants[0].Contact.Uri.Length > 0)
                    {
                        miSendIM.Click += new RoutedEventHandler(this.OnClickStartInstantMessage);
                    }
                    else
                    {
                        miSendIM.IsEnabled = false;
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("Disabling SendIM Menu - SipUri is not specified in History contact record   ");
                        }
                    }
                }

                // Capability gating is the last step, so it overrides every branch above without
                // re-enabling anything they disabled. For example, audio allowed and video not
                // allowed gives an enabled call item (if a branch left it enabled) and a disabled
                // video item. A client that is not started leaves both flags false, which disables
                // all three items.
                miConferenceWith.IsEnabled = startAudioConversation && miConferenceWith.IsEnabled;
                miPlaceCall.IsEnabled = startAudioConversation && miPlaceCall.IsEnabled;
                miPlaceVideoCall.IsEnabled = startAudioConversation && (startVideoConversation == true) && miPlaceVideoCall.IsEnabled;

                // The availability flags are applied under the same voicemail check that filled
                // them, so delete, restore and purge items in other history types keep their
                // default enabled state.
                if (this.HistoryEventType == CommunicationHistoryType.Voicemail)
                {
                    miDeleteCallEvent.IsEnabled = isDelMenuavailable && miDeleteCallEvent.IsEnabled;
                    miRestoreCallEvent.IsEnabled = isRestoreMenuavailable && miRestoreCallEvent.IsEnabled;
                    miPurgeCallEvent.IsEnabled = isPurgeMenuavailable && miPurgeCallEvent.IsEnabled;
                }

                // The menu is opened directly at the mouse position rather than waiting for the
                // usual right-click handling, which is why it is set visible as well.
                this.ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Mouse;
                this.ContextMenu.IsOpen = true;
                this.ContextMenu.Visibility = Visibility.Visible;
            }
            catch (ResourceReferenceKeyNotFoundException rex)
            {
                if (log.IsErrorEnabled)
                {
                    // A missing resource key is logged and then rethrown as a ClientError that
                    // keeps the original exception as its inner exception.
                    log.Error("Error occurred in constructing History List Context Menu  - could not find a resource using FindResource :" + rex.Message, rex);
                }

                throw new ClientError(ClientErrorType.ERROR, "Error occurred in constructing History List Context Menu  - could not find a resource using FindResource :", rex);
            }
            catch (InvalidOperationException iex)
            {
                if (log.IsErrorEnabled)
                {
                    // An InvalidOperationException raised while filling the menu's item
                    // collections is logged and wrapped the same way.
                    log.Error("Error occurred checking while clearing or adding items to history window context menu:" + iex.Message, iex);
                }

                throw new ClientError(ClientErrorType.ERROR, "Error occurred checking while clearing or adding items to history window context menu:", iex);
            }
            catch (ClientError cex)
            {
                if (log.IsErrorEnabled)
                {
                    // A ClientError raised by a helper called above is not passed through as is.
                    // It is wrapped in a new ClientError with a contact-details message, so
                    // callers see two nested ClientError layers.
                    log.Error("Error occurred checking Contact details while constructing History List Context Menu :" + cex.Message, cex);
                }

                throw new ClientError(ClientErrorType.ERROR, "Error occurred checking Contact details while constructing History List Context Menu", cex);
            }
            catch (ArgumentNullException anex)
            {
                if (log.IsErrorEnabled)
                {
                    // A null argument to resource lookup is logged and wrapped like the cases
                    // above. Exception types not caught here reach the caller unwrapped.
                    log.Error("Error occurred in constructing History List Context Menu  - an argument was null in FindResource :" + anex.Message, anex);
                }

                throw new ClientError(ClientErrorType.ERROR, "Error occurred in constructing History List Context Menu  - an argument was null in FindResource :", anex);
            }
        }
    }
}
