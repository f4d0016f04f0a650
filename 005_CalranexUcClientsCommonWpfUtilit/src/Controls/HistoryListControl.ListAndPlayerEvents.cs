/*
 * Handles the history list's delete command, keyboard, context-menu and selection events, and the
 * inline voicemail player controls. When the selection changes, the control refreshes the shared
 * command parameter objects from a copy of SelectedItems, marks deselected unread conversation
 * events as read, and either sets the delayed selected event or starts a thread to propagate it.
 * The player path works in steps: slider drags and skip commands bracket their slider change with
 * RepositioningPause and RepositionPlay, player state notifications start or stop playerTimer and
 * place the slider, and each timer tick moves the slider from wall-clock time elapsed since
 * playback began. These handlers share state in fields such as currentPlayingVoicemail,
 * willPlayingVoicemail, playingSlider, playerTimer, repositioningTimer, Repositioning,
 * accurateStartPlayingTime, startPlayingPosition and playingDuration. The slider runs on a 0 to
 * 100 percent scale, and reaching 100 is treated as the end of playback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using log4net;
using System.Threading;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using System.Windows.Threading;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.NativeUtils;
using System.Windows.Media;
using System.Diagnostics;
using Calranex.Uc.Clients.Common.WpfUtilities.Errors;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    public partial class HistoryListControl : ListView
    {
        #region History Message Deletion

        /// <summary>
        /// Handles one delete command in two ways: it purges when isDeletedItems() returns true and
        /// deletes otherwise. The original sender and event args are passed on unchanged.
        /// </summary>
        private void OnExecutedDeleteHistoryEvent(object sender, ExecutedRoutedEventArgs e)
        {
            if (log.IsInfoEnabled) log.Info("OnExecutedDeleteHistoryEvent starting");
            if (isDeletedItems())
            {
                OnClickPurgeHistoryEvents(sender, e);
            }
            else
            {
                OnClickDeleteHistoryEvents(sender, e);
            }
            if (log.IsInfoEnabled) log.Info("OnExecutedDeleteHistoryEvent finished");
        }

        /// <summary>
        /// The delete command is enabled only while at least one item is selected, so an empty
        /// selection disables it.
        /// </summary>
        private void OnCanExecuteDeleteHistoryEvent(object sender, CanExecuteRoutedEventArgs e)
        {
            if (this.SelectedItems.Count > 0)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        #endregion

        #region ListView Events

        private void OnListViewHistoryKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                CommunicationEventAction(sender, e);
            }
        }

        private void OnListViewHistoryContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            try
            {
                log.Debug("History event CreateContext Menu starting ");

                // With nothing selected, the context menu is set to null so this right click shows
                // no menu.
                if (this.SelectedItems.Count == 0)
                {
                    this.ContextMenu = null;
                    return;
                }
                
                // These are stored in fields when the menu opens, so they hold the selection as it
                // was at that moment, not when a menu item is later chosen.
                nextSelectedIndex = GetNextSelectedIndex(this);
                nextSelectedItem = this.SelectedItem as CommunicationEvent;

                log.Debug("Checking Menu original source - 1st Check. ");
                log.Debug("Original source is - " + e.OriginalSource.ToString());
                // The tests compare the ToString text of the clicked element. A Run is text inside
                // a message, and it is not a Visual, so VisualTreeHelper.GetParent would throw on
                // it; that is why it skips the visual-tree walk below.
                Boolean selectedElementIsMessage = false;

                if(e.OriginalSource.ToString().Equals("System.Windows.Documents.Run")){
                    selectedElementIsMessage = true;
                }
                // A ScrollViewer as the source means the right click landed on empty list space,
                // so any existing menu is emptied and dropped instead of being rebuilt.
                if (e.OriginalSource.ToString().Equals("System.Windows.Controls.ScrollViewer"))
                {
                    log.Debug("Original source - - user right clicked the empty space in a list view - " + e.OriginalSource.ToString());
                    if (ContextMenu != null)
                    {
                        log.Debug("Original source - old context menu not yet disposed ");
                        ContextMenu.Items.Clear();
                        ContextMenu = null;
                    }
                    return;
                }

                // This walks up from the clicked element to its ListViewItem. If it reaches the
                // root without finding one, the click was not on a row and no menu is shown. The
                // debug line below is logged once per step of the walk.
                if (!selectedElementIsMessage)
                {
                    DependencyObject dep = (DependencyObject)e.OriginalSource;
                    while ((dep != null) && !(dep is ListViewItem))
                    {
                        dep = VisualTreeHelper.GetParent(dep);
                        if (dep == null)
                        {
                            log.Debug("Ignoring Right Click event to create context menu");
                            this.ContextMenu = null;
                            return;
                        }
                        log.Debug("Right Click event to create context menu starting");
                    }
                }

                // More than one selected item gets the multi-item menu. A single selected event
                // with more than one remote participant gets the same menu, so only a one-to-one
                // event gets the single-item menu.
                if (this.SelectedItems.Count > 1)
                {
                    log.Debug("History event CreateMultipleItemsSelectedMenu called ");
                    CreateMultipleItemsSelectedMenu();
                    log.Debug("History event CreateMultipleItemsSelectedMenu returned ");
                }
                else // SelectionItems.Count == 1 
                {
                    CommunicationEvent conversationEvent = this.SelectedItem as CommunicationEvent;
                    if(conversationEvent != null && conversationEvent.RemoteParticipants != null && conversationEvent.RemoteParticipants.Count > 1)
                    {
                        CreateMultipleItemsSelectedMenu(); 
                    }
                    else
                    {
                        log.Debug("History event CreateSingleItemSelectedMenu called ");
                        CreateSingleItemSelectedMenu();
                        log.Debug("History event CreateSingleItemSelectedMenu returned ");
                    } 
                }
            }
            catch (InvalidOperationException ioe)
            {
                // Any InvalidOperationException raised while the menu is built is logged and
                // rethrown as a ClientError. The opening event therefore fails instead of showing
                // a partial menu.
                if (log.IsErrorEnabled) log.Error("Error occurred in OnMouseUpCreateContextMenu - SelectedItems encountered an invalid operation:" + ioe.Message, ioe);
                throw new ClientError(ClientErrorType.ERROR, "Error occurred in OnMouseUpCreateContextMenu - SelectedItems encountered an invalid operation:", ioe);           
            }
        }

        /// <summary>
        /// Copies the current selection into a new array sized to SelectedItems.Count. An empty
        /// selection gives a zero-length array, and null comes back only when SelectedItems is
        /// null. The copy fails if a selected item is not a CommunicationEvent.
        /// </summary>
        private CommunicationEvent[] CreateCommEventArrayFromSelectedItems()
        {
            CommunicationEvent[] selectedEvents = null;
            if (this != null && SelectedItems != null)
            {
                selectedEvents = new CommunicationEvent[SelectedItems.Count];
                SelectedItems.CopyTo(selectedEvents, 0);
            }
            return selectedEvents;
        }

        /// <summary>
        /// Updates the two command parameter objects in place when they already exist.
        /// BindCommunicationEventCommands hands the KeyGesture instance to the command bindings, so
        /// changing CurrentCommunicationEvents lets those bindings see the new selection without
        /// binding again. Each parameter gets its own array copy.
        /// </summary>
        private void RefreshCommunicationEventCommandParameters()
        {
            if(this != null && SelectedItems != null)
            {
                if (MenuItemCommunicationEventCommandParameter == null)
                {
                    MenuItemCommunicationEventCommandParameter = new CommunicationEventCommandParameter(CreateCommEventArrayFromSelectedItems(), this, "ContextMenu");
                }
                else 
                {
                    MenuItemCommunicationEventCommandParameter.CurrentCommunicationEvents = CreateCommEventArrayFromSelectedItems();
                }

                if (KeyGestureCommunicationEventCommandParameter == null)
                {
                    KeyGestureCommunicationEventCommandParameter = new CommunicationEventCommandParameter(CreateCommEventArrayFromSelectedItems(), this, "KeyGesture");
                }
                else
                {
                    KeyGestureCommunicationEventCommandParameter.CurrentCommunicationEvents = CreateCommEventArrayFromSelectedItems();
                }
            }
        }     

        private void OnListViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The next index is recomputed on every selection change, not only when the context
            // menu opens.
            nextSelectedIndex = GetNextSelectedIndex(this);

            // This is true only when every event in CommunicationHistoryEvents is selected and
            // there are at least two. For example, 5 events with 5 selected gives true, but 1
            // event with 1 selected gives false.
            bool allSelectedItems = (CommunicationHistoryEvents != null && CommunicationHistoryEvents.Count == SelectedItems.Count && CommunicationHistoryEvents.Count > 1);

            // Nothing selected, or everything selected, clears the delayed selected event, so no
            // single event is treated as the current one.
            if ((SelectedItem == null ) || (allSelectedItems))
            {
                SelectedCommunicationEventDelayed = null;
            }

            // The command parameters are refreshed before the read and propagation work below, so
            // commands run during that work see the new selection.
            RefreshCommunicationEventCommandParameters();

            // Unread conversation events are marked read when they leave the selection, not when
            // they are selected. The type test passes only when the runtime type is
            // ConversationHistoryEvent or one of its base types, not a subclass of it.
            // ignoreSelectionChange suppresses this collection.
            List<CommunicationEvent> selectedUnreadEvents = new List<CommunicationEvent>();
            foreach (CommunicationEvent senderObj in e.RemovedItems)
            {
                if (senderObj.GetType().IsAssignableFrom(typeof(ConversationHistoryEvent)) && !ignoreSelectionChange)
                {
                    ConversationHistoryEvent conversationHistoryEvent = senderObj as ConversationHistoryEvent;
                    if (conversationHistoryEvent != null && !conversationHistoryEvent.Read)
                    {
                        selectedUnreadEvents.Add(conversationHistoryEvent);
                    }
                }
            }

            // When the change only removed items and some stay selected, the last remaining
            // selected item is processed instead. For example, a Ctrl+click that deselects one of
            // three rows processes the last of the two left.
            IList closeToSelectionCenterSelectedItems = new ArrayList();
            if ((e.AddedItems.Count == 0) && (SelectedItems.Count > 0))
            {
                closeToSelectionCenterSelectedItems.Add(SelectedItems[SelectedItems.Count - 1]);
            }
            else
            {
                closeToSelectionCenterSelectedItems = e.AddedItems;
            }

            // For a conversation event, this only starts delayed propagation when the event is an
            // IM event, is the last selected item, and not all items are selected. Because
            // ignoreSelectionChange is part of the same condition, conversation events fall into
            // the else branch while that flag is set.
            foreach (CommunicationEvent senderObj in closeToSelectionCenterSelectedItems)
            {
                if (senderObj.GetType().IsAssignableFrom(typeof(ConversationHistoryEvent)) && !ignoreSelectionChange)
                {
                    ConversationHistoryEvent conversationHistoryEvent = senderObj as ConversationHistoryEvent;
                    if (conversationHistoryEvent != null)
                    {
                        ConversationHistoryEvent lastSelectedItem = SelectedItems[SelectedItems.Count - 1] as ConversationHistoryEvent;
                        if (conversationHistoryEvent.IsIMEvent() && conversationHistoryEvent == lastSelectedItem && !allSelectedItems)
                        {
                            // A new thread is started for each qualifying change. It receives the
                            // event and the last selected item, which here are the same object.
                            Thread delayedThread = new Thread(DelayPropagationOfCommunicationEventChanged);
                            delayedThread.Start(new DelayPropagationOfCommunicationEventChangedParameter(conversationHistoryEvent, lastSelectedItem));
                        }
                    }
                }
                else
                {
                    CommunicationEvent lastSelectedItem = SelectedItems[SelectedItems.Count - 1] as CommunicationEvent;
                    if (senderObj == lastSelectedItem && !allSelectedItems)
                    {
                        // Other event types are set as the delayed selected event directly,
                        // without a separate thread, and only when they are the last selected
                        // item.
                        SelectedCommunicationEventDelayed = senderObj;
                    }
                }
            }

            // All collected unread events are marked read in a single call, and the call is
            // skipped when there are none.
            if (selectedUnreadEvents.Count > 0)
            {
                ServicesClient.Instance.CommunicationEventManager.MarkAsRead(selectedUnreadEvents);
            }
            // The flag is cleared after every selection change, so setting it suppresses the read
            // and propagation handling for just one change.
            ignoreSelectionChange = false;
        }

        /// <summary>
        /// Records the pointer position in this control's coordinates and the slider value at press
        /// time; OnPlayingSliderMouseMove measures drags from these. Capturing the mouse keeps move
        /// events arriving when the pointer leaves the slider. RepositioningPause runs even when
        /// there is no slider.
        /// </summary>
        private void OnPlayingSliderMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            log.Debug("Starting to left mouse click on the slider ");
            if (playingSlider != null)
            {
                initialDragMousePoint = this.PointFromScreen(MouseUtils.GetPosition());
                initialDragSliderValue = playingSlider.Value;
                playingSlider.CaptureMouse();
                playingSlider.MouseMove += OnPlayingSliderMouseMove;
            }

            RepositioningPause();
            log.Debug("Started to left mouse click on the slider ");
        }

        /// <summary>
        /// Undoes the mouse-down setup in reverse: it unsubscribes the move handler, clears the
        /// drag origin and releases capture, then calls RepositionPlay to resume from the new
        /// slider value.
        /// </summary>
        private void OnPlayingSliderMouseUp(object sender, MouseButtonEventArgs e)
        {
            log.Debug("Finishing to left mouse click on the slider");
            if (playingSlider != null)
            {
                playingSlider.MouseMove -= OnPlayingSliderMouseMove;
                initialDragMousePoint = new Point(0, 0);
                initialDragSliderValue = 0.0;
                playingSlider.ReleaseMouseCapture();
            }

            RepositionPlay();
            log.Debug("Finished to left mouse click on the slider");
        }

        /// <summary>
        /// The new value is the start value plus the horizontal drag as a percentage of the
        /// slider's width. For example, a width of 200, a start of 30 and a 50-pixel move give 30 +
        /// 50 * 100 / 200 = 55. A drag to 100 or more is held at 99.99, because
        /// OnPlaySliderValueChanged treats 100 or more as the end and resets to 0. Values below the
        /// minimum are left to the Slider's own range handling.
        /// </summary>
        private void OnPlayingSliderMouseMove(object sender, MouseEventArgs e)
        {
            if (playingSlider != null)
            {
                Point currentPoint = this.PointFromScreen(MouseUtils.GetPosition());
                double value = initialDragSliderValue + ((currentPoint.X - initialDragMousePoint.X) * 100 / playingSlider.ActualWidth);
                if (value >= 100)
                {
                    // Avoid to stop why value equals 100
                    playingSlider.Value = 99.99;
                }
                else
                {
                    playingSlider.Value = value;
                }
            }
        }

        /// <summary>
        /// While Repositioning stays true and the voicemail is not paused, the timer keeps ticking,
        /// so it polls until one of two outcomes. Once repositioning ends, the timer is stopped,
        /// detached and released. If the current voicemail is paused, playback resumes and the
        /// timer is released the same way.
        /// </summary>
        private void OnRepositioningTimerTick(object sender, EventArgs e)
        {
            log.Debug("Start to tick OnRepositioningTimerTick");
            if (!Repositioning)
            {
                if (repositioningTimer != null)
                {
                    repositioningTimer.Stop();
                    repositioningTimer.Tick -= OnRepositioningTimerTick;
                    repositioningTimer = null;
                }
            }
            else if (currentPlayingVoicemail != null && currentPlayingVoicemail.PlayerState == VoiceMailEvent.MessagePlayerState.Paused)
            {
                log.Debug("Voicemail is paused, and start to play.");
                PlayVoicemail();
                if (repositioningTimer != null)
                {
                    repositioningTimer.Stop();
                    repositioningTimer.Tick -= OnRepositioningTimerTick;
                    repositioningTimer = null;
                }
            }
            log.Debug("Finish to tick OnRepositioningTimerTick");
        }

        #endregion

        #region CommunicationEvent Command Routed Events

        /// <summary>
        /// Creates fresh command parameters from the current selection, replacing any existing
        /// ones, and binds the five player commands to this control with the KeyGesture parameter.
        /// Stop gets no handlers here. RefreshCommunicationEventCommandParameters later changes
        /// these same instances in place.
        /// </summary>
        private void BindCommunicationEventCommands()
        {
            MenuItemCommunicationEventCommandParameter = new CommunicationEventCommandParameter(CreateCommEventArrayFromSelectedItems(), this, "ContextMenu");
            KeyGestureCommunicationEventCommandParameter = new CommunicationEventCommandParameter(CreateCommEventArrayFromSelectedItems(), this, "KeyGesture");

            CommunicationEventCommands.BindPlayPauseToggleCommandToUIElement(this, KeyGestureCommunicationEventCommandParameter, OnExecutedPlayPause, OnCanExecutePlayPause);
            CommunicationEventCommands.BindSkipBackwardsByTimeCommandToUIElement(this, KeyGestureCommunicationEventCommandParameter, OnExecutedSkipBackwardsByTime, OnCanExecuteSkipBackwardsByTime);
            CommunicationEventCommands.BindSkipForwardsByTimeCommandToUIElement(this, KeyGestureCommunicationEventCommandParameter, OnExecutedSkipForwardsByTime, OnCanExecuteSkipForwardsByTime);
            CommunicationEventCommands.BindStopCommandToUIElement(this, KeyGestureCommunicationEventCommandParameter);
            CommunicationEventCommands.BindClosePlayerCommandToUIElement(this, KeyGestureCommunicationEventCommandParameter, OnExecutedCloseVoicemailPlayer, OnCanExecuteCloseVoicemailPlayer);
        }

        /// <summary>
        /// Enabling is decided entirely by the play/pause capability check on the command
        /// parameter. Marking the event handled stops it routing further.
        /// </summary>
        private void OnCanExecutePlayPause(object sender, CanExecuteRoutedEventArgs e)
        {
            CommunicationEventCommandParameter routedEventParameter = e.Parameter as CommunicationEventCommandParameter;
            e.CanExecute = CommunicationEventCommands.CheckPlayPauseCapability(routedEventParameter);
            e.Handled = true;
        }

        /// <summary>
        /// The capability is checked again at execution time. If the first selected event has the
        /// same MessageId as the current voicemail, play and pause are toggled; any other
        /// selection, or no current voicemail, starts playback. Because the comparison uses
        /// MessageId, a different object for the same message still counts as the current one.
        /// </summary>
        private void OnExecutedPlayPause(object sender, ExecutedRoutedEventArgs e)
        {
            CommunicationEventCommands.LogUserAction(e);

            CommunicationEventCommandParameter routedEventParameter = e.Parameter as CommunicationEventCommandParameter;
            if (CommunicationEventCommands.CheckPlayPauseCapability(routedEventParameter))
            {
                if (currentPlayingVoicemail != null)
                {
                    VoiceMailEvent voicemailEvent = routedEventParameter.CurrentCommunicationEvents[0] as VoiceMailEvent;
                    if (voicemailEvent.MessageId == currentPlayingVoicemail.MessageId)
                    {
                        if (currentPlayingVoicemail.PlayerState == VoiceMailEvent.MessagePlayerState.Playing)
                        {
                            PauseVoicemail();
                        }
                        else
                        {
                            PlayVoicemail();
                        }
                    }
                    else
                    {
                        PlayVoicemail();
                    }
                }
                else
                {
                   PlayVoicemail();
                }
            }
        }

        /// <summary>
        /// The skip commands are enabled from the state of the current playing voicemail, not from
        /// the selection.
        /// </summary>
        private void OnCanExecuteSkipBackwardsByTime(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CommunicationEventCommands.CheckSkipBackwardsByTimeCapability(currentPlayingVoicemail);
            e.Handled = true;
        }

        private void OnExecutedSkipBackwardsByTime(object sender, ExecutedRoutedEventArgs e)
        {
            CommunicationEventCommands.LogUserAction(e);

            // The skip happens only when the playing voicemail is the selected one. The slider
            // moves inside a RepositioningPause/RepositionPlay pair so playback resumes from the
            // new position, and a value smaller than the skip interval lands at 0.
            if (CommunicationEventCommands.CheckSkipBackwardsByTimeCapability(currentPlayingVoicemail))
            {
                if (IsPlayingVoicemailSelected())
                {
                    RepositioningPause();
                    if (playingSlider != null)
                    {
                        double newValue = playingSlider.Value - constSkipInterval;
                        if (newValue < 0)
                        {
                            newValue = 0;
                        }
                        playingSlider.Value = newValue;
                    }
                    RepositionPlay();
                }
            }
        }

        private void OnCanExecuteSkipForwardsByTime(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CommunicationEventCommands.CheckSkipForwardsByTimeCapability(currentPlayingVoicemail);
            e.Handled = true;
        }

        private void OnExecutedSkipForwardsByTime(object sender, ExecutedRoutedEventArgs e)
        {
            CommunicationEventCommands.LogUserAction(e);

            // This mirrors the backwards skip, but the value is capped at 100. Unlike a drag,
            // which stops at 99.99, a skip can reach exactly 100.
            if (CommunicationEventCommands.CheckSkipForwardsByTimeCapability(currentPlayingVoicemail))
            {
                if (IsPlayingVoicemailSelected())
                {
                    RepositioningPause();
                    if (playingSlider != null)
                    {
                        double newValue = playingSlider.Value + constSkipInterval;
                        if (newValue > 100)
                        {
                            newValue = 100;
                        }
                        playingSlider.Value = newValue;
                    }
                    RepositionPlay();
                }
            }
        }

        private void OnCanExecuteCloseVoicemailPlayer(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CommunicationEventCommands.CheckClosePlayerCapability(currentPlayingVoicemail);
            e.Handled = true;
        }

        /// <summary>
        /// The close command is enabled and executed using the same capability check on the current
        /// voicemail. It resets with both flags true, while the Closed player state resets with
        /// both false.
        /// </summary>
        private void OnExecutedCloseVoicemailPlayer(object sender, ExecutedRoutedEventArgs e)
        {
            CommunicationEventCommands.LogUserAction(e);

            if (CommunicationEventCommands.CheckClosePlayerCapability(currentPlayingVoicemail))
            {
                ResetVoicemailPlayer(true, true);
            }
        }

        #endregion

        #region Click Event Handlers

        /// <summary>
        /// Walks up the visual tree from the clicked button to its ListViewItem. If that row's
        /// content is not already the selected item, the selection is cleared and the row is
        /// selected, so the pressed row becomes the only selection before PlayVoicemail runs.
        /// </summary>
        private void OnPlayButtonClick(object sender, RoutedEventArgs e)
        {
            log.Debug("Enter OnPlayButtonClick");
            if (sender is Button)
            {
                log.Debug("Look for the ListViewItem from the button");
                DependencyObject dep = sender as DependencyObject;
                while ((dep != null) && !(dep is ListViewItem))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }

                if (dep != null)
                {
                    log.Debug("Find the ListViewItem from the button");
                    ListViewItem container = dep as ListViewItem;
                    if (SelectedItem != container.Content)
                    {
                        log.Debug("The item is not currently selected");
                        SelectedItems.Clear();
                        SelectedItem = container.Content;
                    }

                    log.Debug("Play the voicemail");
                    PlayVoicemail();
                }
            }
            log.Debug("Exit OnPlayButtonClick");
        }

        /// <summary>
        /// A value of 100 or more counts as the end. The reset to 0 is queued at ContextIdle
        /// priority instead of done inline, so it runs after the current value change and pending
        /// higher-priority dispatcher work. Otherwise the remaining time is the unplayed percentage
        /// of playingDuration in milliseconds. For example, a 60000 ms duration at value 25 gives
        /// 75 * 60000 / 100 = 45000 ms.
        /// </summary>
        private void OnPlaySliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider playerSlider = sender as Slider;
            if (playerSlider != null)
            {
                if (e.NewValue >= 100)
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, (DispatcherOperationCallback)delegate(object o)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("Reset the slider value to 0 if it is larger than 100.");
                        }
                        playerSlider.Value = 0.0;
                        RestPlayingTime = TimeSpan.Zero;
                        return null;
                    }, null);
                    return;
                }

                RestPlayingTime = TimeSpan.FromMilliseconds((100 - e.NewValue) * playingDuration / 100);
            }
        }

        /// <summary>
        /// Each player state change from the notifier ends up here. Playing, Stopped and Error all
        /// clear Repositioning, and Paused, Stopped and Error stop playerTimer only while its
        /// dispatcher thread is alive and the timer is enabled.
        /// </summary>
        private void OnVoicemailPlayerStateChangedNotifierDependencyPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((VoiceMailEvent.MessagePlayerState)e.NewValue == VoiceMailEvent.MessagePlayerState.Initializing)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("MessagePlayerState is changed to Initializing");
                }
            }
            else if ((VoiceMailEvent.MessagePlayerState)e.NewValue == VoiceMailEvent.MessagePlayerState.Buffering)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("MessagePlayerState is changed to Buffering");
                }
            }
            else if ((VoiceMailEvent.MessagePlayerState)e.NewValue == VoiceMailEvent.MessagePlayerState.Playing)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("MessagePlayerState is changed to Playing");
                }

                // Reset the status of repositioning
                Repositioning = false;

                // A pending voicemail becomes the current one only once it reports Playing. Its
                // initialize-state notifier is released, and a new notifier on the current
                // voicemail's PlayerState routes later changes back to this same handler.
                if (willPlayingVoicemail != null)
                {
                    DisposeVoicemailInitializeStateNotifier();

                    // Promote the playing voicemail to current
                    currentPlayingVoicemail = willPlayingVoicemail;

                    // Set the start position
                    startPlayingPosition = 0;

                    // Reset willPlayingVoicemail to null
                    willPlayingVoicemail = null;

                    // Add notifier for listen play state complete
                    if (currentPlayingVoicemail != null)
                    {
                        voicemailPlayerStateChangedNotifier = new PropertyChangeNotifier(currentPlayingVoicemail, VoiceMailEvent.PlayerStateProperty);
                        voicemailPlayerStateChangedNotifier.DependencyPropertyChanged += OnVoicemailPlayerStateChangedNotifierDependencyPropertyChanged;

                        // Initialize the inline player
                        InitializeInlinePlayer(currentPlayingVoicemail);
                    }
                }

                // Calcuate the playing duration
                playingDuration = WpfServicesClient.ServicesClient.Instance.CommunicationEventManager.MessagePlayer.TotalDuration;

                // Print the log
                if (log.IsDebugEnabled)
                {
                    // The code from here expects currentPlayingVoicemail to be set whenever
                    // Playing arrives.
                    log.Debug("Current Playing Voicemail : " + currentPlayingVoicemail.MessageId + " ---- Duration : " + playingDuration);
                }

                // Set the start playing time
                accurateStartPlayingTime = currentPlayingVoicemail.PlayerStateTimestamp;
                if (log.IsDebugEnabled)
                {
                    log.Debug("The accurate start playing time is " + accurateStartPlayingTime.ToLongTimeString());
                }

                // Calculate the start playing value of slider
                TimeSpan acutualPlayedDuration = DateTime.Now.Subtract(accurateStartPlayingTime);
                if (playingSlider != null && playingDuration != 0)
                {
                    playingSlider.Value = (acutualPlayedDuration.TotalMilliseconds + startPlayingPosition) * 100 / playingDuration;
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("The accurate start playing value of slider is " + playingSlider.Value);
                    }
                }

                // Start the playing timer
                if (playerTimer != null)
                {
                    // A timer whose interval is not positive is never started.
                    if (playerTimer.Interval.TotalMilliseconds > 0)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("The playing timer is starting.");
                        }
                        playerTimer.Start();
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("The playing timer started.");
                        }
                    }
                }
            }
            else if ((VoiceMailEvent.MessagePlayerState)e.NewValue == VoiceMailEvent.MessagePlayerState.Paused)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("MessagePlayerState is changed to Paused");
                }

                // Pause the playing timer
                if (playerTimer != null && playerTimer.Dispatcher.Thread.IsAlive && playerTimer.IsEnabled)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("The playing timer is stopping because of pausing.");
                    }
                    playerTimer.Stop();
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("The playing timer stopped because of pausing.");
                    }
                }
            }
            else if ((VoiceMailEvent.MessagePlayerState)e.NewValue == VoiceMailEvent.MessagePlayerState.Stopped)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("MessagePlayerState is changed to Stopped");
                }

                // Reset the status of repositioning
                Repositioning = false;

                // Stop the playing timer
                if (playerTimer != null && playerTimer.Dispatcher.Thread.IsAlive && playerTimer.IsEnabled)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("The playing timer is stopping because of stopping.");
                    }
                    playerTimer.Stop();
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("The playing timer stopped because of stopping.");
                    }
                }

                // Only a slider stopped between the ends is adjusted. If the stop was the media
                // ending naturally, the slider fills to 100; any other stop rewinds it to 0.
                // Values already at exactly 0 or 100 are left as they are.
                if (playingSlider != null && playingSlider.Value != 0 && playingSlider.Value != 100)
                {
                    if (currentPlayingVoicemail != null && currentPlayingVoicemail.PlayerStateReason == VoiceMailEvent.MessagePlayerStateReason.PlaybackEndedEndOfMedia)
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("Set the value of slider to 100.0 after stopped if there is some left.");
                        }
                        playingSlider.Value = 100;
                    }
                    else
                    {
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("Set the value of slider to 0.0 after stopped.");
                        }
                        playingSlider.Value = 0.0;
                    }
                }
            }
            else if ((VoiceMailEvent.MessagePlayerState)e.NewValue == VoiceMailEvent.MessagePlayerState.Error)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("MessagePlayerState is changed to Error");
                }

                // Reset the status of repositioning
                Repositioning = false;

                // Stop the playing timer
                if (playerTimer != null && playerTimer.Dispatcher.Thread.IsAlive && playerTimer.IsEnabled)
                {
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("The playing timer is stopping because of error.");
                    }
                    playerTimer.Stop();
                    if (log.IsDebugEnabled)
                    {
                        log.Debug("The playing timer stopped because of error.");
                    }
                }

            }
            else if ((VoiceMailEvent.MessagePlayerState)e.NewValue == VoiceMailEvent.MessagePlayerState.Closed)
            {
                if (log.IsDebugEnabled)
                {
                    log.Debug("MessagePlayerState is changed to Closed");
                }
                // The notifier is released before the reset, so no further state changes reach
                // this handler during or after it.
                DisposeVoicemailPlayerStateChangedNotifier();
                ResetVoicemailPlayer(false, false);
            }
        }

        /// <summary>
        /// Ticks do nothing while Repositioning is true, so a drag or skip is not overwritten.
        /// Below 100, the slider is recomputed from wall-clock time since the start, or moves up by
        /// 1 per tick when the duration is zero. The timer stops once the slider reaches 100 or
        /// lands on 0.
        /// </summary>
        private void OnPlayerTimerTick(object sender, EventArgs e)
        {
            if (!Repositioning)
            {
                double acutualPlayedDuration = DateTime.Now.Subtract(accurateStartPlayingTime).TotalMilliseconds;
                if (playingSlider != null && playingSlider.Value < 100)
                {
                    if (playingDuration != 0)
                    {
                        playingSlider.Value = ((acutualPlayedDuration + startPlayingPosition) * 100 / playingDuration);
                    }
                    else
                    {
                        playingSlider.Value += 1;
                    }

                    if ((playingSlider.Value >= 100 || playingSlider.Value == 0) && (playerTimer != null && playerTimer.Dispatcher.Thread.IsAlive))
                    {
                        playerTimer.Stop();
                    }
                    return;
                }
                else if (currentPlayingVoicemail == null || currentPlayingVoicemail.PlayerState != VoiceMailEvent.MessagePlayerState.Playing)
                {
                    if (playerTimer != null && playerTimer.Dispatcher.Thread.IsAlive)
                    {
                        playerTimer.Stop();
                    }
                }
            }
        }

        #endregion

    }
}
