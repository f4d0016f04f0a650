/*
 * Runs the inline voicemail player inside the history list and supplies helpers for selection,
 * deletion menus and conference titles. Playback state lives in shared fields:
 * currentPlayingVoicemail is the message being played, willPlayingVoicemail is a newly chosen one
 * watched through a player-state notifier, and playingSlider is the row slider wired to the seek
 * handlers; two DispatcherTimers and the Repositioning flag complete the state. PlayVoicemail
 * either starts a different message from position zero or resumes the current one from the
 * slider's percentage. RepositioningPause and RepositionPlay form a pause-then-resume pair, and
 * the second waits on repositioningTimer while the player still reports Playing.
 * ResetVoicemailPlayer and DisposeVoicemailPlayerResources unwind this state, and filterComplete
 * rebinds the slider after the rows are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Errors;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Controls
{
    public partial class HistoryListControl : ListView
    {
        /// <summary>
        /// Handle the click event of the pause button of the current playing voicemail.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">An object that contains the event data.</param>
        void OnPauseButtonClick(object sender, RoutedEventArgs e)
        {
            log.Debug("Enter OnPauseButtonClick");
            // Only a Button sender is handled. The walk up the visual tree from the button stops
            // at the first ListViewItem, which is the row whose template holds the button. If the
            // button sits outside any row, the walk reaches the root and nothing happens.
            if (sender is Button)
            {
                log.Debug("Look for the ListViewItem from the button");
                DependencyObject currentButton = sender as DependencyObject;
                while (currentButton != null && !(currentButton is ListViewItem))
                {
                    currentButton = VisualTreeHelper.GetParent(currentButton);
                }
                if (currentButton != null)
                {
                    log.Debug("Find the ListViewItem from the button");
                    ListViewItem selectedItem = currentButton as ListViewItem;
                    // Compares the row's data item with the current selection by reference. When
                    // they differ, the multi-selection is cleared first so the row's item becomes
                    // the only selected one before the pause. PauseVoicemail itself acts on
                    // currentPlayingVoicemail, not on the selection.
                    if (SelectedItem != selectedItem.Content)
                    {
                        log.Debug("The item is not currently selected");
                        SelectedItems.Clear();
                        SelectedItem = selectedItem.Content;
                    }
                    log.Debug("Pause the voicemail");
                    PauseVoicemail();
                }
            }
            log.Debug("Exit OnPauseButtonClick");
        }

        /// <summary>
        /// Set the start playing position for the voicemail based on the slider's value.
        /// </summary>
        /// <param name="slider">The slider.</param>
        /// <param name="vm">The voicemail has selected right now.</param>
        private void SetStartPositionFromSlider(Slider slider, VoiceMailEvent vm)
        {
            log.Debug("Start to set the start position from slider.");
            // A zero playingDuration, the value ResetVoicemailPlayer leaves behind, means the
            // slider cannot be turned into a position. The voicemail's LastKnownPosition is used
            // instead, or 0 when there is no voicemail.
            if (playingDuration == 0)
            {
                log.Debug("The duration is null when setting the start position.");
                if (vm != null)
                {
                    startPlayingPosition = vm.LastKnownPosition;
                }
                else
                {
                    startPlayingPosition = 0;
                }
            }
            else
            {
                log.Debug("Set the start position based on the slider value.");
                if (slider != null)
                {
                    // The slider value is treated as a percentage of playingDuration and truncated
                    // by the cast to long. For example, a value of 25 with a duration of 120000
                    // gives (25 * 120000) / 100 = 30000.
                    startPlayingPosition = (long)((slider.Value * playingDuration) / 100);
                }
                else
                {
                    startPlayingPosition = 0;
                }
            }
            log.Debug("Finish to set the start position from slider.");
        }

        /// <summary>
        /// Get the slider if the item is a voicemail playing one and corresponding voicemail.
        /// </summary>
        private void RetrieveInlinePlayerSlider()
        {
            log.Debug("Start to retrieve the inline player slider.");
            // Runs only while a message is current. The lookup by MessageId finds that row's
            // slider among the freshly generated containers, which after a filter may be a
            // different Slider instance than playingSlider.
            if (currentPlayingVoicemail != null)
            {
                //Get the slider of the voicemail item.
                Slider slider = FindSpecificSlider(this, currentPlayingVoicemail);
                if (slider != null)
                {
                    log.Debug("Find the slider");
                    slider.Visibility = Visibility.Visible;

                    //The slider has been found and its value is based on the value of the playingSlider.
                    if (playingSlider != null)
                    {
                        log.Debug("Dispose the playing Slider");
                        // Copies the progress onto the new slider before unhooking the old one, so
                        // the visible position survives the container change. The handlers are
                        // removed with new delegate instances, which works because delegates
                        // compare equal by target and method.
                        slider.Value = playingSlider.Value;
                        playingSlider.RemoveHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnPlayingSliderMouseLeftButtonDown));
                        playingSlider.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(OnPlayingSliderMouseUp);
                        playingSlider.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(OnPlaySliderValueChanged);
                        playingSlider = null;
                    }
                    //Set the slider as the playingSlider
                    playingSlider = slider;
                    // handledEventsToo is true, so the mouse-down handler still runs when the
                    // slider's own parts mark the preview event handled. The same three handlers
                    // are removed here and in ResetVoicemailPlayer, so a slider dropped from
                    // playingSlider no longer drives playback.
                    playingSlider.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnPlayingSliderMouseLeftButtonDown), true);
                    playingSlider.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(OnPlayingSliderMouseUp);
                    playingSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(OnPlaySliderValueChanged);
                }
            }
            log.Debug("Finish to retrieve the inline player slider.");
        }

        /// <summary>
        /// Stop the playing voicemail and reset some members.
        /// </summary>
        private void ResetVoicemailPlayer(bool isCloseVM, bool isResetTimer)
        {
            log.Debug("Start to reset the voicemail player");
            // isCloseVM closes both the current and the pending message. Both calls share one try,
            // so if closing the current message throws InvalidOperationException, the pending one
            // is not closed. The exception is logged and swallowed, so the rest of the reset still
            // runs.
            if (isCloseVM)
            {
                try
                {
                    log.Debug("Try to close the voicemail.");
                    if (currentPlayingVoicemail != null)
                    {
                        //Close the voicemail
                        currentPlayingVoicemail.CloseMessage();
                    }
                    if (willPlayingVoicemail != null)
                    {
                        //Close the voicemail
                        willPlayingVoicemail.CloseMessage();
                    }
                }
                catch (InvalidOperationException e)
                {
                    if (log.IsErrorEnabled)
                    {
                        log.Error("InvalidOperationException : " + e.Message);
                    }
                }
            }

            //Set the current playing voicemail to null.
            currentPlayingVoicemail = null;

            //Dispose the timer
            if (playerTimer != null && playerTimer.Dispatcher.Thread.IsAlive)
            {
                log.Debug("Clean the playerTimer.");
                // The timer is touched only while the thread owning its dispatcher is alive. It is
                // always stopped, but it is detached and dropped only when isResetTimer is true.
                // Otherwise the same instance keeps its Tick handler, and PlayVoicemail reuses it
                // instead of creating another.
                if (playerTimer.IsEnabled)
                {
                    playerTimer.Stop();
                }
                if (isResetTimer)
                {
                    playerTimer.Tick -= new EventHandler(OnPlayerTimerTick);
                    playerTimer = null;
                }
            }

            if (repositioningTimer != null && repositioningTimer.Dispatcher.Thread.IsAlive)
            {
                log.Debug("Clean the repositioningTimer.");
                // The repositioning timer is stopped, detached and dropped only while it is
                // running. A timer that is already stopped stays assigned, and RepositionPlay
                // creates a new one only when the field is null.
                if (repositioningTimer.IsEnabled)
                {
                    repositioningTimer.Stop();
                    repositioningTimer.Tick -= new EventHandler(OnRepositioningTimerTick);
                    repositioningTimer = null;
                }
            }

            //Set the repositioning flag.
            Repositioning = false;

            //Clear the playing slider.
            if (playingSlider != null)
            {
                log.Debug("Reset the playingSlider");
                // Returns the row slider to zero and hides it, then unhooks the seek handlers so
                // the now idle row no longer drives playback.
                playingSlider.Value = 0;
                playingSlider.Visibility = Visibility.Collapsed;
                playingSlider.RemoveHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnPlayingSliderMouseLeftButtonDown));
                playingSlider.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(OnPlayingSliderMouseUp);
                playingSlider.ValueChanged -= new RoutedPropertyChangedEventHandler<double>(OnPlaySliderValueChanged);
                playingSlider = null;
            }


            //Clear the playing duration
            playingDuration = 0;

            //Clear the remaining playing time.
            RestPlayingTime = TimeSpan.Zero;

            //reset the exactly start of playing time
            accurateStartPlayingTime = new DateTime();

            // After the reset, playingDuration is 0, so a later SetStartPositionFromSlider falls
            // back to LastKnownPosition. accurateStartPlayingTime now holds the default DateTime,
            // which is DateTime.MinValue.
            log.Debug("Finish to reset the voicemail player");
        }

        /// <summary>
        /// Dispose the resource for the voicemail player state change.
        /// </summary>
        private void DisposeVoicemailPlayerStateChangedNotifier()
        {
            log.Debug("Start to DisposeVoicemailPlayerStateChangedNotifier");
            // Unhooks the handler before disposing so the notifier raises nothing into this
            // control afterwards. Setting the field to null makes a second call a no-op.
            if (voicemailPlayerStateChangedNotifier != null)
            {
                log.Debug("Dispose the VoicemailPlayerStateChangedNotifier");
                voicemailPlayerStateChangedNotifier.DependencyPropertyChanged -= new DependencyPropertyChangedEventHandler(OnVoicemailPlayerStateChangedNotifierDependencyPropertyChanged);
                voicemailPlayerStateChangedNotifier.Dispose();
                voicemailPlayerStateChangedNotifier = null;
            }
            log.Debug("Finish to DisposeVoicemailPlayerStateChangedNotifier");
        }

        /// <summary>
        /// Dispose the resource for the voicemail player initialize.
        /// </summary>
        private void DisposeVoicemailInitializeStateNotifier()
        {
            log.Debug("Start to DisposeVoicemailInitializeStateNotifier");
            if (voicemailInitializeStateNotifier != null)
            {
                log.Debug("Dispose the VoicemailInitializeStateNotifier");
                // Both notifiers share the same state-change handler, so this removes the handler
                // that PlayVoicemail attached to the pending message's notifier.
                voicemailInitializeStateNotifier.DependencyPropertyChanged -= new DependencyPropertyChangedEventHandler(OnVoicemailPlayerStateChangedNotifierDependencyPropertyChanged);
                voicemailInitializeStateNotifier.Dispose();
                voicemailInitializeStateNotifier = null;
            }

            log.Debug("Finish to DisposeVoicemailInitializeStateNotifier");
        }

        /// <summary>
        /// Dispose the resource which is used for the voicemail's player.
        /// </summary>
        public void DisposeVoicemailPlayerResources()
        {
            log.Debug("Start to DisposeVoicemailPlayerResources");
            // The notifiers are detached before ResetVoicemailPlayer closes the messages, so a
            // PlayerState change caused by closing is not delivered to the shared handler. Passing
            // true twice closes both messages and drops the player timer entirely.
            DisposeVoicemailInitializeStateNotifier();
            DisposeVoicemailPlayerStateChangedNotifier();
            ResetVoicemailPlayer(true, true);
            log.Debug("Finish to DisposeVoicemailPlayerResources");
        }

        /// <summary>
        /// Set the information for the inline player, such as the playing slider.
        /// </summary>
        private void InitializeInlinePlayer(VoiceMailEvent vm)
        {
            log.Debug("Start to InitializeInlinePlayer.");
            // Binds the row slider for vm and wires the seek handlers. A null result from
            // FindSpecificSlider, for example when the row has no generated container, leaves
            // playingSlider null and wires nothing.
            if (vm != null)
            {
                playingSlider = FindSpecificSlider(this, vm);
                if (playingSlider != null)
                {
                    log.Debug("Initialize the Inline Player.");
                    playingSlider.Visibility = Visibility.Visible;
                    playingSlider.AddHandler(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnPlayingSliderMouseLeftButtonDown), true);
                    playingSlider.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(OnPlayingSliderMouseUp);
                    playingSlider.ValueChanged += new RoutedPropertyChangedEventHandler<double>(OnPlaySliderValueChanged);
                }
            }
            log.Debug("Finish to InitializeInlinePlayer.");
        }

        /// <summary>
        /// When the user click the pause button, set the flag and check the corresponding voicemail's state.
        /// </summary>
        private void RepositioningPause()
        {
            log.Debug("Start to RepositioningPause");
            // The Repositioning flag is set before the pause, so repeated calls are ignored until
            // something clears it, as ResetVoicemailPlayer does. The player timer is stopped so
            // its ticks no longer move the slider while it is being positioned. A message that is
            // not Playing is left alone, and the flag stays false.
            if (!Repositioning)
            {
                if (currentPlayingVoicemail != null && currentPlayingVoicemail.PlayerState == VoiceMailEvent.MessagePlayerState.Playing)
                {
                    log.Debug("Try to pause.");
                    Repositioning = true;
                    if (playerTimer != null && playerTimer.IsEnabled)
                    {
                        log.Debug("Stop the playerTimer first.");
                        playerTimer.Stop();
                    }
                    PauseVoicemail();
                }
            }
            log.Debug("Finish to RepositioningPause");
        }

        /// <summary>
        /// Check the Repositioning flag and corresponding voicemail's state.
        /// </summary>
        private void RepositionPlay()
        {
            log.Debug("Start to RepositionPlay");
            // Acts only inside a repositioning started by RepositioningPause. If the pause has
            // taken effect, PlayVoicemail resumes the same message from the slider position. If
            // the player still reports Playing, a timer ticking every playingInterval milliseconds
            // is started on the calling thread's dispatcher to wait for the pause. The null check
            // keeps repeated calls from stacking timers.
            if (Repositioning && currentPlayingVoicemail != null)
            {
                if (currentPlayingVoicemail.PlayerState == VoiceMailEvent.MessagePlayerState.Paused)
                {
                    log.Debug("The voicemail is paused, play it directly.");
                    PlayVoicemail();
                }
                else if (currentPlayingVoicemail.PlayerState == VoiceMailEvent.MessagePlayerState.Playing)
                {
                    log.Debug("Still wait belvifen to pause the voicemail, start the repositioningTimer to wait.");
                    if (repositioningTimer == null)
                    {
                        repositioningTimer = new DispatcherTimer(DispatcherPriority.Normal, Dispatcher.CurrentDispatcher);
                        repositioningTimer.Interval = TimeSpan.FromMilliseconds(playingInterval);
                        repositioningTimer.Tick += new EventHandler(OnRepositioningTimerTick);
                        //Start the repositioning timer
                        repositioningTimer.Start();
                    }
                }
            }

            log.Debug("Finish to RepositionPlay");
        }

        /// <summary>
        /// Play the selected voicemail.
        /// </summary>
        private void PlayVoicemail()
        {
            if (log.IsDebugEnabled)
            {
                log.Debug("Starting to playing a voicemail");
            }
            //Dispose the resource of the voicemail initialization.
            DisposeVoicemailInitializeStateNotifier();

            // The pending message is cleared first. After the checks below, willPlayingVoicemail
            // is non-null only when the selection is a message other than the current one,
            // compared by MessageId, or when nothing is current.
            willPlayingVoicemail = null;

            // A selection that is not a VoiceMailEvent, including no selection, leaves the method
            // without playing anything.
            VoiceMailEvent vm = SelectedItem as VoiceMailEvent;
            if (vm != null)
            {
                if (currentPlayingVoicemail != null)
                {
                    if (vm.MessageId != currentPlayingVoicemail.MessageId)
                    {
                        log.Debug("Start to play a different voicemail.");
                        willPlayingVoicemail = vm;
                    }
                }
                else
                {
                    log.Debug("Start to play a new voicemail.");
                    willPlayingVoicemail = vm;
                }

                if (willPlayingVoicemail != null)
                {
                    log.Debug("Initialize the timer and add the notifier for a different voicemail.");
                    // The player timer is created lazily and kept across plays unless
                    // ResetVoicemailPlayer drops it. DispatcherTimer() binds to the calling
                    // thread's dispatcher, so the priority change applies to that thread.
                    if (playerTimer == null)
                    {
                        playerTimer = new DispatcherTimer();
                        playerTimer.Interval = TimeSpan.FromMilliseconds(playingInterval);
                        //Set the priority for the thread to BelowNormal.
                        playerTimer.Dispatcher.Thread.Priority = ThreadPriority.BelowNormal;
                        playerTimer.Tick += new EventHandler(OnPlayerTimerTick);
                    }

                    // A new message is started from position 0 and watched through a notifier on
                    // its PlayerStateProperty. The previous notifier was disposed at the top of
                    // the method, so only one is attached at a time.
                    voicemailInitializeStateNotifier = new PropertyChangeNotifier(willPlayingVoicemail, VoiceMailEvent.PlayerStateProperty);
                    voicemailInitializeStateNotifier.DependencyPropertyChanged += new DependencyPropertyChangedEventHandler(OnVoicemailPlayerStateChangedNotifierDependencyPropertyChanged);

                    //Play the voicemail.
                    willPlayingVoicemail.Play(0);
                }
                else
                {
                    log.Debug("Play the same voicemail.");
                    // The same message resumes from the slider: with playingDuration 120000 and
                    // the slider at 50, it plays from 60000. Without a bound slider nothing is
                    // played.
                    if (playingSlider != null)
                    {
                        //Set the playing position based on the slider's value.
                        SetStartPositionFromSlider(playingSlider, vm);
                        if (log.IsDebugEnabled)
                        {
                            log.Debug("The started position of the slider is " + startPlayingPosition);
                        }
                        currentPlayingVoicemail.Play(startPlayingPosition);
                    }
                }

                if (log.IsDebugEnabled)
                {
                    log.Debug("Started to play a voicemail");
                }
            }
        }

        /// <summary>
        /// Pause the playing voicemail.
        /// </summary>
        private void PauseVoicemail()
        {
            log.Debug("Start to Pause a voicemail.");
            // Only the current message is paused; a pending willPlayingVoicemail is not. An
            // InvalidOperationException from the player is logged and swallowed, so callers such
            // as RepositioningPause carry on as if the pause was issued.
            if (currentPlayingVoicemail != null)
            {
                try
                {
                    log.Debug("Pause a voicemail.");
                    //Pause the voicemail.
                    currentPlayingVoicemail.PauseMessage();
                }
                catch (InvalidOperationException e)
                {
                    if (log.IsErrorEnabled)
                    {
                        log.Error("InvalidOperationException : " + e.Message);
                    }
                }
            }
            log.Debug("Finish to Pause a voicemail.");
        }

        /// <summary>
        /// Display the conference participants info in the conversation.
        /// </summary>
        /// <param name="conversation">The conversation info to construct the display string.</param>
        /// <returns>A string of the conversation participants info.</returns>
        public static string DisplayConversationInfo(Conversation conversation)
        {
            // Builds the title prefix, then each remote participant as its display name, else its
            // voice media address, else the unknown-contact text. Every entry but the last ends
            // with a comma, and the last is preceded by the 'and' text when there are several.
            // With participants A, B and C the result is '<title> A, B, <and> C', with one
            // participant it is '<title> A', and with none it is the title and a space. A null
            // conversation returns the unknown-conversation text.
            if (conversation != null)
            {
                StringBuilder conversationParticipantInfo = new StringBuilder();

                conversationParticipantInfo.Append((Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuConferenceWith.ConversationTitle") as string) + " ");

                foreach (Participant participant in conversation.RemoteParticipants)
                {
                    // The last remote participant in conversation
                    if ((conversation.RemoteParticipants.IndexOf(participant) == conversation.RemoteParticipants.Count - 1))
                    {
                        if (conversation.RemoteParticipants.Count > 1)
                        {
                            conversationParticipantInfo.Append((Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuConferenceWith.And") as string) + " ");
                        }
                        if (participant.Contact != null && !string.IsNullOrEmpty(participant.Contact.DisplayName))
                        {
                            conversationParticipantInfo.Append(participant.Contact.DisplayName);
                        }
                        else if (participant.GetVoiceMedia() != null)
                        {
                            conversationParticipantInfo.Append(participant.GetVoiceMediaAddress());
                        }
                        else
                        {
                            conversationParticipantInfo.Append(Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuConferenceWith.UnknownContact") as string);
                        }
                        break;
                    }
                    else
                    {
                        if (participant.Contact != null && !string.IsNullOrEmpty(participant.Contact.DisplayName))
                        {
                            conversationParticipantInfo.Append(participant.Contact.DisplayName + ", ");
                        }
                        else if (participant.GetVoiceMedia() != null)
                        {
                            conversationParticipantInfo.Append(participant.GetVoiceMediaAddress() + ", ");
                        }
                        else
                        {
                            conversationParticipantInfo.Append((Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuConferenceWith.UnknownContact") as string) + ", ");
                        }
                    }
                }
                return conversationParticipantInfo.ToString();
            }

            return Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.HistoryWindow.MenuConferenceWith.UnknownConversation") as string;
        }

        /// <summary>
        /// Method to check if a double click event has been triggered from a control that rightfully owns it.
        /// </summary>
        /// <param name="controlParent">String representing the parent of the control that triggered a double click event</param>
        /// <param name="controlType">String representing the type of the control that triggered a double click event</param>
        /// <returns>True if a double click event has been triggered from a valid source - else false</returns>
        private static bool CheckIfValidDoubleClickEvent(string controlParent,string controlType)
        {
            if(log.IsInfoEnabled)
            {
                log.Info("CheckIfValidDoubleClickEvent starting");
            }
            // Both inputs are type names as strings: one for the clicked element's parent and one
            // for the element itself. Null or empty names return false, since the source cannot be
            // judged.
            if(controlParent == null || controlType == null)
            {
                log.Debug("Either Control parent or Control type is null - cannot determine double click owner - not allowing click event ");
                return false;
            }
            try
            {
                if(string.IsNullOrEmpty(controlParent) || string.IsNullOrEmpty(controlType))
                {
                    log.Debug("Invalid control parent "+string.Format(":{0}:",controlParent)+" or control type "+string.Format(":{0}:",controlType)+" - not allowing click event");
                    return false;
                }

                log.Debug("History List clicked Control Parent  "+string.Format(":{0}:",controlParent));
                log.Debug("History List clicked Control Type    "+string.Format(":{0}:",controlType));

                // Each test rejects a parent and element pair that belongs to the list's chrome
                // rather than to a row, such as scroll bars, thumbs, repeat buttons, column
                // headers, borders and layout panels. Any pair not listed is accepted. Two tests
                // match the RepeatButton and GridViewColumnHeader parents with Contains, so a
                // longer name holding that text also matches; the rest need exact equality.
                if (controlParent.Equals("Microsoft.Windows.Themes.ListBoxChrome") && controlType.Equals("System.Windows.Controls.ScrollViewer") ) return false;
                if (controlParent.Contains("System.Windows.Controls.Primitives.RepeatButton") && controlType.Equals("Microsoft.Windows.Themes.ClassicBorderDecorator") ) return false;
                if (controlParent.Equals("Microsoft.Windows.Themes.ClassicBorderDecorator") && controlType.Equals("System.Windows.Shapes.Path") ) return false;
                if (controlParent.Equals("System.Windows.Controls.Primitives.Thumb") && controlType.Equals("Microsoft.Windows.Themes.ClassicBorderDecorator") ) return false;
                if (controlParent.Equals("System.Windows.Controls.Grid") && controlType.Equals("System.Windows.Controls.Border") ) return false;
                if (controlParent.Equals("System.Windows.Controls.Grid") && controlType.Equals("System.Windows.Controls.ScrollViewer") ) return false;
                if (controlParent.Equals("System.Windows.Controls.Grid") && controlType.Equals("System.Windows.Controls.Border") ) return false;
                if (controlParent.Equals("System.Windows.Controls.DockPanel") && controlType.Equals("System.Windows.Shapes.Path") ) return false;
                if (controlParent.Equals("System.Windows.Controls.DockPanel") && controlType.Equals("System.Windows.Controls.TextBlock") ) return false;
                if (controlParent.Equals("System.Windows.Controls.Border") && controlType.Equals("System.Windows.Shapes.Rectangle") ) return false;
                if (controlParent.Equals("System.Windows.Controls.Grid") && controlType.Equals("System.Windows.Shapes.Rectangle") ) return false;
                if (controlParent.Equals("System.Windows.Controls.Primitives.Thumb") && controlType.Equals("System.Windows.Controls.Border") ) return false;
                if (controlParent.Equals("System.Windows.Controls.GridViewColumnHeader") && controlType.Equals("System.Windows.Controls.Border") ) return false;
                if (controlParent.Equals("System.Windows.Controls.Primitives.Thumb") && controlType.Equals("Microsoft.Windows.Themes.ScrollChrome") ) return false;
                if (controlParent.Equals("System.Windows.Controls.Primitives.RepeatButton") && controlType.Equals("Microsoft.Windows.Themes.ScrollChrome") ) return false;                
                if (controlParent.Contains("System.Windows.Controls.GridViewColumnHeader") && controlType.Equals("System.Windows.Controls.Grid") ) return false;
                if (controlParent.Equals("System.Windows.Controls.Primitives.RepeatButton") && controlType.Equals("System.Windows.Shapes.Rectangle") ) return false;
                if (controlParent.Equals("System.Windows.Controls.Border") && controlType.Equals("System.Windows.Controls.ScrollViewer") ) return false;
                if (controlParent.Equals("System.Windows.Controls.DockPanel") && controlType.Equals("System.Windows.Shapes.Rectangle") ) return false;

                return true;
            }
            catch (NullReferenceException ex)
            {
                // A NullReferenceException raised during the checks is logged and rethrown inside
                // a ClientError of type ERROR, with the original as the inner exception.
                if(log.IsErrorEnabled)
                {
                    log.Error("Error occurred CheckIfValidDoubleClickEvent :"+ex.Message,ex);
                }
                throw new ClientError(ClientErrorType.ERROR, "Error occurred CheckIfValidDoubleClickEvent :",ex);
            }
        }
       
        
        /// <summary>
        /// Check if the selected items are all deleted.
        /// </summary>
        /// <returns>true if all selected items are deleted, otherwise false.</returns>
        private bool isDeletedItems()
        {
            // Returns true only for a non-empty selection in which every non-null item is marked
            // Deleted. Null items are skipped, and an empty or null selection gives false. The
            // foreach casts each selected object to CommunicationEvent.
            if (this.SelectedItems != null && this.SelectedItems.Count > 0)
            {
                bool areAllDelete = true;
                foreach (CommunicationEvent item in this.SelectedItems)
                {
                    if (item != null && !item.Deleted)
                    {
                        areAllDelete = false;
                        break;
                    }
                }
                return areAllDelete;
            }
            return false;
        }

        /// <summary>
        /// Calls by UC engine when filtering is completed.
        /// </summary>
        private void filterComplete()
        {
            // For the voicemail list, the slider rebinding is queued at ContextIdle priority,
            // below layout and rendering. It therefore runs after the filtered rows' containers
            // are generated, when ContainerFromItem can return them. SaveSort runs right away,
            // before that queued work.
            if (HistoryEventType == CommunicationHistoryType.Voicemail)
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new DispatcherOperationCallback(delegate
                {
                    RetrieveInlinePlayerSlider();
                    return (object)null;
                }), null);
            }

            SaveSort();
        }

        /// <summary>
        /// Find the slider for the item matching the specified voicemail's message ID.
        /// </summary>
        /// <param name="listView">The listview of the voicemail's item</param>
        /// <param name="voicemail">The voice mail you want search</param>
        /// <returns>the slider if found,otherwise, return null</returns>
        public static Slider FindSpecificSlider(ListView listView, VoiceMailEvent voicemail)
        {
            Slider slider;
            // Matches on MessageId rather than by reference, so a rebuilt list holding new
            // VoiceMailEvent objects for the same message still resolves. Every item must be a
            // VoiceMailEvent, because the foreach casts each one. The first match ends the search.
            // If its container has not been generated, ContainerFromItem returns null, and so does
            // FindSlider.
            if (null != listView && voicemail != null)
            {
                foreach (VoiceMailEvent vm in listView.Items)
                {
                    if (null != vm && vm.MessageId.Equals(voicemail.MessageId))
                    {
                        ListViewItem item = listView.ItemContainerGenerator.ContainerFromItem(vm) as ListViewItem;
                        slider = FindSlider(item);
                        return slider;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get the slider from the template of the item.
        /// </summary>
        /// <param name="item">The list view item.</param>
        /// <returns>The slider if found, otherwise null.</returns>
        public static Slider FindSlider(ListViewItem item)
        {
            // The slider is a named part of the row's control template, looked up with the row as
            // the templated parent. With no row or no template the result is null.
            if (null != item && null != item.Template)
            {
                return item.Template.FindName("ListViewItemSlider", item) as Slider;
            }
            return null;
        }
        
        /// <summary>
        /// Find the next selected index when deleting items.
        /// </summary>
        /// 
        /// Logic: Find the largest value of index among all the selected items, the 
        ///        next selected index will be this index plus 1. But if the selected 
        ///        item is the last one, then the next selected index will be gotten 
        ///        from left, the first one on the left which is not in the selected 
        ///        items will be returned.
        ///        
        /// <param name="list">A ListBox instance</param>
        /// 
        /// <returns>
        ///     -1: If the ListBox has no any items or the passed ListBox is null.
        ///      index: Calculated next selected index.
        /// </returns>
        private static int GetNextSelectedIndex(ListBox list)
        {
            // Returns -1 for a null or empty list and 0 when nothing is selected. Otherwise it
            // returns the index after the highest selected one. When the highest selected item is
            // the last row, it returns the nearest unselected index below it.
            if ((null != list) && (null != list.Items) && list.Items.Count > 0)
            {
                //If all items have been deleted, then return 0 which means the selected index will be set to 0.
                if (list.SelectedItems != null && list.SelectedItems.Count > 0)
                {

                    int nextSelectedIndex = 0;

                    List<int> selectedIndexes = new List<int>();

                    /// Get all selected item's index.
                    for (int i = 0; i < list.Items.Count; i++)
                    {
                        for (int j = 0; j < list.SelectedItems.Count; j++)
                        {
                            // Selected items are matched to positions by EventId, and each row's
                            // index is added at most once. The nested scan costs items times
                            // selections, and every object in both collections must be a
                            // CommunicationEvent for the casts to succeed.
                            if (((CommunicationEvent)(list.Items[i])).EventId == ((CommunicationEvent)(list.SelectedItems[j])).EventId)
                            {
                                selectedIndexes.Add(i);
                                break;
                            }
                        }
                    }

                    // Starts at 0, so when no selected item is found in Items the maximum stays 0.
                    // In a list of more than one row, index 1 is then returned.
                    int maxSelectedIndex = 0;

                    /// Get the max index among all items.
                    for (int i = 0; i < selectedIndexes.Count; i++)
                    {
                        if (selectedIndexes[i] >= maxSelectedIndex)
                        {
                            maxSelectedIndex = selectedIndexes[i];
                        }
                    }

                    /// Check if the selected item is the last one or not
                    /// if not, return the next item's index which is maxSelectedIndex + 1
                    /// else return the first one lefted.
                    if (maxSelectedIndex < (list.Items.Count - 1))
                    {
                        /// Make sure the maxSelectedIndex is not -1.
                        if (maxSelectedIndex >= 0)
                        {
                            // Example: with five rows and rows 1 and 3 selected, the maximum of 3
                            // is below 4, so 4 is returned.
                            nextSelectedIndex = maxSelectedIndex + 1;
                            if (log.IsDebugEnabled)
                            {
                                log.Debug("GetNextSelectedIndex is " + nextSelectedIndex + ". ");
                            }
                            return nextSelectedIndex;
                        }
                    }
                    else
                    {
                        // The highest selected item is the last row, so the scan walks down from
                        // it to the first index that is not selected. With five rows and rows 2
                        // and 4 selected it returns 3; with rows 3 and 4 selected it steps to 3
                        // and returns 2. When every row from 0 up is selected, the walk reaches
                        // -1, which is not in the list, so -1 is returned.
                        for (int i = 0; i < list.Items.Count; i++)
                        {
                            if (!selectedIndexes.Contains(maxSelectedIndex - 1))
                            {
                                nextSelectedIndex = maxSelectedIndex - 1;
                                if (log.IsDebugEnabled)
                                {
                                    log.Debug("GetNextSelectedIndex is " + nextSelectedIndex + ". ");
                                }
                                return nextSelectedIndex;
                            }
                            else
                            {
                                maxSelectedIndex--;
                            }
                        }
                    }
                }
                if (log.IsDebugEnabled)
                {
                    log.Debug("GetNextSelectedIndex is 0. ");
                }
                return 0;
            }
            if (log.IsDebugEnabled)
            {
                log.Debug("GetNextSelectedIndex is -1. ");
            }
            return -1;
        }

        /// <summary>
        /// To check if delete menu is available.
        /// </summary>
        /// <param name="type">Command menu type, such as delete, purge and so on.</param>
        /// <param name="selectedItems">Selected items count.</param>
        /// <returns>true if the menu is available, otherwise false.</returns>
        private static bool isDeleteMenuAvailable(string type, int selectedItems)
        {
            if (log.IsDebugEnabled)
            {
                log.Debug("Enter isDeleteMenuAvailable");
            }

            // The menu is offered only while the services client is started. The voicemail counts
            // come from the manager's full VoiceMailEvents collection, not from this list. A
            // missing manager or collection leaves both counts at 0.
            if (ServicesClient.Instance.State == ServicesClientState.Started)
            {
                int allVmCount = 0;
                int allDelVmCount = 0;
                if (ServicesClient.Instance.CommunicationEventManager != null && ServicesClient.Instance.CommunicationEventManager.VoiceMailEvents != null)
                {
                    allVmCount = ServicesClient.Instance.CommunicationEventManager.VoiceMailEvents.Count;
                    foreach (VoiceMailEvent item in ServicesClient.Instance.CommunicationEventManager.VoiceMailEvents)
                    {
                        if (item.Deleted)
                        {
                            allDelVmCount++;
                        }
                    }
                }

                int allUndelVmCount = allVmCount - allDelVmCount;

                if (log.IsDebugEnabled)
                {
                    log.Debug(allDelVmCount + " deleted voicemail(s) and " + allUndelVmCount + " undeleted voicemail(s).");
                }

                // Purge and Restore compare the selection with the deleted count, and Delete
                // compares it with the undeleted count. Selecting exactly that many returns the
                // matching 'all' capability flag, and selecting fewer returns the 'selected list'
                // flag. Selecting more, an unrecognised type or a stopped client returns false,
                // and type names match case-sensitively. Example: with 10 voicemails of which 3
                // are deleted, Delete with 7 selected returns ChsVoiceMailDeleteAll, Delete with 2
                // selected returns ChsVoiceMailDeleteSelectedList, and Restore with 4 selected
                // returns false.
                if ("Purge".Equals(type))
                {
                    if (allDelVmCount > selectedItems)
                    {
                        return ServicesClient.Instance.CommunicationEventManager.Capabilities.ChsVoiceMailExpungeSelectedList;
                    }
                    else if (allDelVmCount == selectedItems)
                    {
                        return ServicesClient.Instance.CommunicationEventManager.Capabilities.ChsVoiceMailExpungeAll;
                    }
                }
                else if ("Delete".Equals(type))
                {
                    if (allUndelVmCount > selectedItems)
                    {
                        return ServicesClient.Instance.CommunicationEventManager.Capabilities.ChsVoiceMailDeleteSelectedList;
                    }
                    else if (allUndelVmCount == selectedItems)
                    {
                        return ServicesClient.Instance.CommunicationEventManager.Capabilities.ChsVoiceMailDeleteAll;
                    }
                }
                else if ("Restore".Equals(type))
                {
                    if (allDelVmCount > selectedItems)
                    {
                        return ServicesClient.Instance.CommunicationEventManager.Capabilities.ChsVoiceMailUndeleteSelectedList;
                    }
                    else if (allDelVmCount == selectedItems)
                    {
                        return ServicesClient.Instance.CommunicationEventManager.Capabilities.ChsVoiceMailUndeleteAll;
                    }
                }
            }

            if (log.IsDebugEnabled)
            {
                log.Debug("Exit isDeleteMenuAvailable");
            }

            return false;
        }


        /// <summary>
        /// This method decides which item should be focused or selected after deleting all selected items from the current HistoryList.
        /// </summary>
        /// <param name="listEventsToBeDeleted">It stores all items that are going to be deleted.</param>
        private void FocusAfterDeleting(List<CommunicationEvent> listEventsToBeDeleted)
        {
            // The next index is computed on the items still in the list, including those about to
            // be deleted, by GetNextSelectedIndex's rules. A result of -1 skips both selection and
            // focus.
            int nextSelectedIndex = GetNextSelectedIndex(this);

            if (nextSelectedIndex >= 0)
            {
                this.SelectedItem = this.Items[nextSelectedIndex];
                this.ScrollIntoView(this.Items[nextSelectedIndex]);

                /// make sure the item at nextSelectedIndex has not been deleted.
                ListViewItem item = this.ItemContainerGenerator.ContainerFromIndex(nextSelectedIndex) as ListViewItem;
                CommunicationEvent commItem = this.Items[nextSelectedIndex] as CommunicationEvent;

                // Focus moves only when the chosen row is not among the events being deleted and
                // its container exists. ContainerFromIndex returns null for a row without a
                // generated container; that item is still selected and scrolled to, but not
                // focused.
                if (this.Items.Contains(commItem) && !listEventsToBeDeleted.Contains(commItem))
                {
                    if (null != item)
                    {
                        item.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Check is the voicemail playing selected.
        /// </summary>
        /// <returns>true if the voicemail playing is selected otherwise false.</returns>
        private bool IsPlayingVoicemailSelected()
        {
            // True only for a single selection holding the very object that
            // currentPlayingVoicemail refers to. The comparison is by reference, so a different
            // object with the same MessageId does not count.
            if (this.SelectedItems.Count == 1 && this.SelectedItems[0] == currentPlayingVoicemail)
            {
                return true;
            }

            return false;
        }

    }
}
