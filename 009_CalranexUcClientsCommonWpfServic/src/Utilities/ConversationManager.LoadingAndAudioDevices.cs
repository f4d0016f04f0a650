/*
 * Keeps the conversation manager's device, line and audio device collections in step with
 * snapshots reported by the service adaptors, and converts adaptor enum values to and from the
 * client's own enums. The device and line loaders take whole arrays and then recompute derived
 * state, such as the softphone and desk phone counts and the message-waiting flag. The audio
 * refresh makes five reads from the audio adaptor, checking after the reads that the services
 * client is still started. It then merges new devices, applies the adaptor's current selections,
 * prunes vanished devices and runs auto-selection, in that order. Auto-selection and restore
 * choose each role's device from a saved configuration key, a newly plugged device, a client
 * fallback callback or the first listed device, depending on that role's mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;

using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.AudioService;
using System.Runtime.Remoting;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.AudioService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.ServiceClients.VideoService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VideoService;
using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.PhoneService;
using Conv = Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.ConversationService;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Utilities
{
    /// <summary>
    /// Handles the management of conversation objects.
    /// </summary>
    public partial class ConversationManager : DependencyObject, IServicesClientUtility
    {        

        #region Static Utility Methods

        /// <summary>
        /// Maps the client frame size to the video service client's enum, one case to one case. Any
        /// value outside the four listed cases, such as an integer cast to the enum, throws
        /// ArgumentException rather than falling back to a default size.
        /// </summary>
        internal static ServiceAdaptors.ServiceClients.VideoService.FrameSize Convert(FrameSize frameSize)
        {
            switch (frameSize)
            {
                case FrameSize.QCIF:
                    return ServiceAdaptors.ServiceClients.VideoService.FrameSize.FS_QCIF;
                case FrameSize.CIF:
                    return ServiceAdaptors.ServiceClients.VideoService.FrameSize.FS_CIF;
                case FrameSize.VGA:
                    return ServiceAdaptors.ServiceClients.VideoService.FrameSize.FS_VGA;
                case FrameSize._720P:
                    return ServiceAdaptors.ServiceClients.VideoService.FrameSize.FS_720P;
                default:
                    throw new ArgumentException("Unexpected frame size");
            }
        }

        /// <summary>
        /// Converts outgoing, from the client's level enum to the video service client's enum of
        /// the same member names. All six levels are mapped, and anything else throws
        /// ArgumentException. The parameter name is frameSize, but it carries a low bit rate level.
        /// </summary>
        internal static ServiceAdaptors.ServiceClients.VideoService.LowBitRateLevel  Convert(LowBitRateLevel  frameSize)
        {
            switch (frameSize)
            {
                case Utilities.LowBitRateLevel.LOW_BITRATE_LEVEL_5:
                    return ServiceAdaptors.ServiceClients.VideoService.LowBitRateLevel.LOW_BITRATE_LEVEL_5;
                case Utilities.LowBitRateLevel.LOW_BITRATE_LEVEL_4:
                    return ServiceAdaptors.ServiceClients.VideoService.LowBitRateLevel.LOW_BITRATE_LEVEL_4;
                case Utilities.LowBitRateLevel.LOW_BITRATE_LEVEL_3:
                    return ServiceAdaptors.ServiceClients.VideoService.LowBitRateLevel.LOW_BITRATE_LEVEL_3;
                case Utilities.LowBitRateLevel.LOW_BITRATE_LEVEL_2:
                    return ServiceAdaptors.ServiceClients.VideoService.LowBitRateLevel.LOW_BITRATE_LEVEL_2;
                case Utilities.LowBitRateLevel.LOW_BITRATE_LEVEL_1:
                    return ServiceAdaptors.ServiceClients.VideoService.LowBitRateLevel.LOW_BITRATE_LEVEL_1;
                case Utilities.LowBitRateLevel.LOW_BITRATE_OFF:
                    return ServiceAdaptors.ServiceClients.VideoService.LowBitRateLevel.LOW_BITRATE_OFF;
                default:
                    throw new ArgumentException("Unexpected Low Bitrate Level");
            }
        }
       
        
        /// <summary>
        /// Converts in the other direction, for levels arriving through the video callback
        /// listener. The callback listener and the service client each declare their own
        /// LowBitRateLevel enum, so each direction needs its own switch. An unlisted value throws,
        /// and the exception goes to whoever handles the callback.
        /// </summary>
        private static LowBitRateLevel Convert(ServiceAdaptors.CallbackListeners.VideoService.LowBitRateLevel lowBitRateLevel)
        {
            switch (lowBitRateLevel)
            {
                case ServiceAdaptors.CallbackListeners.VideoService.LowBitRateLevel.LOW_BITRATE_LEVEL_5:
                    return Utilities.LowBitRateLevel.LOW_BITRATE_LEVEL_5;
                case ServiceAdaptors.CallbackListeners.VideoService.LowBitRateLevel.LOW_BITRATE_LEVEL_4:
                    return Utilities.LowBitRateLevel.LOW_BITRATE_LEVEL_4;
                case ServiceAdaptors.CallbackListeners.VideoService.LowBitRateLevel.LOW_BITRATE_LEVEL_3:
                    return Utilities.LowBitRateLevel.LOW_BITRATE_LEVEL_3;
                case ServiceAdaptors.CallbackListeners.VideoService.LowBitRateLevel.LOW_BITRATE_LEVEL_2:
                    return Utilities.LowBitRateLevel.LOW_BITRATE_LEVEL_2;
                case ServiceAdaptors.CallbackListeners.VideoService.LowBitRateLevel.LOW_BITRATE_LEVEL_1:
                    return Utilities.LowBitRateLevel.LOW_BITRATE_LEVEL_1;
                case ServiceAdaptors.CallbackListeners.VideoService.LowBitRateLevel.LOW_BITRATE_OFF:
                    return Utilities.LowBitRateLevel.LOW_BITRATE_OFF;
                default:
                    throw new ArgumentException("Unexpected Low Bitrate Level");
            }
        }
       

        /// <summary>
        /// Converts the adaptor's conversation ended reason to the client's enum, covering normal
        /// and error endings and six group chat cases. Any other adaptor value throws
        /// ArgumentException, so a reason added on the adaptor side becomes an exception in the
        /// caller until a case is added here.
        /// </summary>
        private static ConversationEndedReason Convert(ServiceAdaptors.CallbackListeners.ConversationService.ConversationEndedReason adaptorEndedReason)
        {
            switch (adaptorEndedReason)
            {
                case Conv.ConversationEndedReason.NORMAL:
                    return ConversationEndedReason.Normal;
                case Conv.ConversationEndedReason.ERROR:
                    return ConversationEndedReason.Error;
                case Conv.ConversationEndedReason.GROUP_CHAT_KICKED:
                    return ConversationEndedReason.GroupChatKicked;
                case Conv.ConversationEndedReason.GROUP_CHAT_BANNED:
                    return ConversationEndedReason.GroupChatBanned;
                case Conv.ConversationEndedReason.GROUP_CHAT_DESTROYED:
                    return ConversationEndedReason.GroupChatDestroyed;
                case Conv.ConversationEndedReason.GROUP_CHAT_NOW_MEMBERS_ONLY:
                    return ConversationEndedReason.GroupChatNowMembersOnly;
                case Conv.ConversationEndedReason.GROUP_CHAT_AFFILIATION_CHANGED:
                    return ConversationEndedReason.GroupChatAffiliationChanged;
                case Conv.ConversationEndedReason.GROUP_CHAT_SERVER_SHUTDOWN:
                    return ConversationEndedReason.GroupChatServerShutdown;
                default:
                    throw new ArgumentException("Unexpected conversation ended reason");
            }
        }
        #endregion

        #region Private Event Registration Methods

        #region Device / Line Loading

        /// <summary>
        /// Rebuilds the device collection from a full adaptor snapshot. The collection is cleared
        /// rather than merged, so every call replaces all previously created Device objects. A null
        /// array leaves both the devices and the counts untouched. An empty array clears the list
        /// and sets both counts to zero.
        /// </summary>
        private void LoadDevices(ServiceAdaptors.CallbackListeners.DeviceService.Device[] adaptorDevices)
        {
            if (adaptorDevices != null)
            {
                log.Debug("Loading devices:" + adaptorDevices.Length);
                devices.Clear();
                foreach (ServiceAdaptors.CallbackListeners.DeviceService.Device adaptorDevice in adaptorDevices)
                {                        
                    // Each adaptor device is wrapped together with the client reference before it
                    // is routed below.
                    Data.Device device = new Data.Device(adaptorDevice, client);
                    log.Debug("Adding new device " + device.Name);
                    // The virtualized registry setting is read once per device. When it is set,
                    // the device goes to virtualDeviceSelection and is not added here. What ends
                    // up in devices in that mode therefore depends on that method.
                    if (ServicesClient.GetVirtualizedRegKeyValue())
                    {
                        this.virtualDeviceSelection(device);//VDI - Servicesclient should choose the virtual phone alone
                    }
                    else
                    {
                        devices.Add(device);        // VDI - Avoid showing virtual devices in soft phone dropdown
                    }
                }
                // Counts are recomputed once, after the whole snapshot has been processed, so they
                // reflect the final contents of devices.
                UpdateDeviceCounts();
            }           
        }

        // Jabber desktop client should note the number of soft phone devices
        public void UpdateDeviceCounts()
        {
            // Each device is counted exactly once: as a softphone when IsSoftphoneDevice is true
            // and as a desk phone otherwise. For example, two softphones and one desk phone give 2
            // and 1. A null collection yields zero for both counts.
            int deskPhoneCount = 0;
            int softPhoneCount = 0;

            if (devices != null)
            {
                foreach (Device device in devices)
                {
                    if (device.IsSoftphoneDevice)
                    {
                        softPhoneCount++;
                    }
                    else
                    {
                        deskPhoneCount++;
                    }
                }
            }

            // Both properties are assigned only after the loop, so observers see the final totals
            // and never a partial count.
            this.SoftphoneDeviceCount = softPhoneCount;
            this.DeskphoneDeviceCount = deskPhoneCount;
        }
        
        

        /// <summary>
        /// Merges a line snapshot by line ID. Known lines are updated in place, unknown lines are
        /// appended, and any existing line whose ID is absent from the snapshot is removed.
        /// Existing Line objects are kept across calls rather than recreated. A null array changes
        /// nothing, not even the message-waiting flag.
        /// </summary>
        private void LoadLines(LineState[] adaptorLines)
        {
            if (adaptorLines != null)
            {
                log.Debug("Loading lines:" + adaptorLines.Length);

                Line line;
                foreach (LineState adaptorLine in adaptorLines)
                {
                    // The lookup is by line ID. A hit means this line was already known, and it is
                    // updated instead of being added a second time.
                    line = GetLine(adaptorLine.lineId);

                    if (line == null)
                    {
                        line = new Line(adaptorLine, client);
                        log.Debug("Adding new line " + line.LineId);
                        lines.Add(line);
                    }
                    else
                    {
                        log.Debug("Updating existing line " + line.LineId);
                        line.Update(adaptorLine, client);
                    }
                }

                bool lineStillExists;
                // The loop runs over a copy of lines. That lets lines.Remove run inside the loop,
                // which would otherwise change the collection being enumerated and break the
                // enumerator.
                foreach (Line line2 in lines.ToList())
                {
                    lineStillExists = false;
                    // Each existing line is checked against the whole snapshot by ID equality. For
                    // example, existing lines A, B and C with a snapshot of A and C: B finds no
                    // match and is removed.
                    foreach (LineState adaptorLine in adaptorLines)
                    {
                        if (line2.LineId.Equals(adaptorLine.lineId))
                        {
                            lineStillExists = true;
                            break;
                        }
                    }

                    if (!lineStillExists)
                    {
                        log.Debug("Removing line " + line2.LineId);
                        lines.Remove(line2);
                    }
                }
                // Message waiting is recomputed after the adds, updates and removals, so a removed
                // line's indicator no longer counts.
                UpdateMessageWaiting();
            }
        }

        /// <summary>
        /// Copies the line ID from each phone participant record onto the matching sub-participant
        /// of its conversation. A null array does nothing. A record whose conversation cannot be
        /// found is skipped.
        /// </summary>
        private void LoadPhoneParticipants(PhoneParticipant[] phoneParticipants)
        {
            if (phoneParticipants != null)
            {
                SubConversation conversation;
                SubParticipant participant;

                foreach (PhoneParticipant adaptorPhonePaticipant in phoneParticipants)
                {
                    conversation = GetConversationOrLogFailure(adaptorPhonePaticipant.conversationId);

                    if (conversation != null)
                    {
                        // Participants are looked up by participant ID within the one
                        // sub-conversation. When none matches, no line ID is written.
                        participant = conversation.GetParticipantByParticipantId(adaptorPhonePaticipant.participantId);

                        // CUCM should always tell the proper lineId in onPhoneProvided & OnSubConversationParticipantAdded callbacks.
                        if (participant != null)
                        {
                            participant.LineId = adaptorPhonePaticipant.lineId;
                        }

                        // The sync runs for every record whose conversation was found, even when
                        // no participant matched. Several records in the same conversation trigger
                        // it several times.
                        SyncContainingSupraConversation(conversation);
                    }
                }
            }
        }

        #endregion

        #region MessageWaiting

        /// <summary>
        /// In phone control mode the flag is forced to false, whatever the lines report. Otherwise
        /// the flag is true as soon as any line reports waiting, and false when none does or the
        /// collection is empty.
        /// </summary>
        private void UpdateMessageWaiting()
        {
            if (this.PhoneMode == Calranex.Uc.Clients.Common.WpfServicesClient.Utilities.PhoneMode.PhoneControl)
            {
                this.MessageWaiting = false;
                return;
            }

            foreach (Line line in lines)
            {
                if (line.MessageWaiting)
                {
                    this.MessageWaiting = true;
                    return;
                }
            }
            this.MessageWaiting = false;
        }

        #endregion

        /// <summary>
        /// The value is stored in the muted field first, then applied inside RunNonLocalUpdate to
        /// the local participant of each sub-conversation. The delegate reads the field, not the
        /// parameter, so it applies whatever the field holds when the delegate runs.
        /// </summary>
        private void UpdateMuted(bool muted)
        {
            this.muted = muted;
            client.RunNonLocalUpdate(
                delegate()
                {
                    foreach (SubConversation subConversation in this.SubConversations)
                    {
                        subConversation.LocalParticipant.Muted = this.muted;
                    }
                });
        }

        #endregion

        /// <summary>
        /// Firstly check if voice service can be started.
        /// Then checks whether there are any voice conversation which is NOT on hold
        /// If no, return false.
        /// If yes, return true.
        /// </summary>
        /// <returns>true if there are active voice call</returns>
        public bool IsAnyVoiceConversationActive()
        {
            // All four conditions must hold for at least one conversation: started, voice, not on
            // hold and not shared line. For example, a single voice call on hold gives false. When
            // the voice function is not started, the conversations are not examined at all.
            if (client.Functions.Voice.State == ServicesClientFunctionState.Started
            && this.Conversations.Any(c => c.State == ConversationState.Started && c.IsVoiceConversation()
            && !c.OnHold && c.VoiceCallState != VoiceCallState.SharedLine))
            {
                return true;
            }
            return false;
        }


        #region GetSelectedOR FirstLine
        /// <summary>
        /// Get selected or first available line.
        /// If user logged in, return the selectedline.
        /// if selectedline ==  null, return the first available line.
        /// if user not logged in, return null.
        /// </summary>
        /// <returns>A line</returns>
        public Line GetSelectedOrFirstLine()
        {
            // Stays null unless the voice function is started, so callers must handle a null line.
            Line line = null;
            if (client.Functions.Voice.State == ServicesClientFunctionState.Started)
            {
                log.Debug("user logged in, try to find a line available");
                line = this.SelectedLine;
                // Falls back to the first line only when nothing is selected and at least one line
                // exists. A null selection with no lines returns null.
                if (line == null && this.Lines.Count > 0)
                {
                    log.Debug("selected line is null, take first one instead");
                    line = this.Lines[0];
                }
                else
                {
                    log.Debug("selected line is null and no other line is available");
                }
            }
            return line;
        }
        #endregion

        #region Audio Device Management

        /// <summary>
        /// The adaptor reads run inside the delegate given to RunWithoutAccess. Only the collection
        /// and selection changes run inside RunWithAccess, so the services are not queried while
        /// that access is held.
        /// </summary>
        private void RefreshAudioDevices()
        {
            this.Dispatcher.RunWithoutAccess(
                delegate()
                {
                    // Guards before the first adaptor call. A null client or a client that is not
                    // started ends the refresh with a warning and changes nothing.
                    if (client == null || client.state != ServicesClientState.Started)
                    {
                        log.Warn("Attempted to RefreshAudioDevices when ServicesClient is not Started.");
                        return;
                    }
                    // Avoid locking during the callback from the services unit.
                    try
                    {
                        // The started state is checked again after the adaptor calls. If the
                        // client stops partway through, the refresh returns before anything it has
                        // read so far reaches the collections.
                        ServiceAdaptors.ServiceClients.AudioService.AudioDevice[] adaptorInputDevices = client.host.AudioAdaptor.GetAudioInputDevices();
                        if (client == null || client.state != ServicesClientState.Started)
                        {
                            log.Warn("Attempted to RefreshAudioDevices when ServicesClient is not Started.");
                            return;
                        }

                        // The output list and the current input device are read back to back. The
                        // state check that follows covers both reads.
                        ServiceAdaptors.ServiceClients.AudioService.AudioDevice[] adaptorOutputDevices = client.host.AudioAdaptor.GetAudioOutputDevices();
                        ServiceAdaptors.ServiceClients.AudioService.AudioDevice adaptorInputDevice = client.host.AudioAdaptor.GetAudioInputDevice();
                        if (client == null || client.state != ServicesClientState.Started)
                        {
                            log.Warn("Attempted to RefreshAudioDevices when ServicesClient is not Started.");
                            return;
                        }

                        ServiceAdaptors.ServiceClients.AudioService.AudioDevice adaptorOutputDevice = client.host.AudioAdaptor.GetAudioOutputDevice();
                        if (client == null || client.state != ServicesClientState.Started)
                        {
                            log.Warn("Attempted to RefreshAudioDevices when ServicesClient is not Started.");
                            return;
                        }

                        // The ringer is the last value read. Everything needed for the update
                        // below is now held in locals, so the dispatcher work makes no further
                        // adaptor calls.
                        ServiceAdaptors.ServiceClients.AudioService.AudioDevice adaptorRingerDevice = client.host.AudioAdaptor.GetRingerDevice();
                        if (client == null || client.state != ServicesClientState.Started)
                        {
                            log.Warn("Attempted to RefreshAudioDevices when ServicesClient is not Started.");
                            return;
                        }

                        // New devices are added first, so the adaptor's current selections can be
                        // found by name in the updated collections. Stale devices are removed
                        // afterwards, and auto-selection runs last, with whatever was plugged in
                        // during this refresh.
                        this.Dispatcher.RunWithAccess(true,
                            delegate()
                            {
                                Data.AudioDevice pluggedInInputDevice = AddNewAudioDevices(audioInputDevices, adaptorInputDevices);
                                if (pluggedInInputDevice != null)
                                {
                                    log.Debug("A new Audio Input Device plugged in : (" + pluggedInInputDevice.Name + ")");
                                }

                                Data.AudioDevice pluggedInOutputDevice = AddNewAudioDevices(audioOutputDevices, adaptorOutputDevices);
                                if (pluggedInOutputDevice != null)
                                {
                                    log.Debug("A new Audio Output Device plugged in : (" + pluggedInOutputDevice.Name + ")");
                                }

                                // The three current selections are written inside
                                // RunNonLocalUpdate. When the adaptor reports no device for a
                                // role, that role's property is set to null.
                                client.RunNonLocalUpdate(
                                    delegate()
                                    {                                        
                                        Data.AudioDevice selectedAudioInputDevice = null;
                                        Data.AudioDevice selectedAudioOutputDevice = null;
                                        Data.AudioDevice selectedAudioRingerDevice = null;

                                        if (adaptorInputDevice != null)
                                        {
                                            selectedAudioInputDevice = GetAudioInputDeviceOrLogFailure(adaptorInputDevice.name);
                                        }
                                        this.SelectedAudioInputDevice = selectedAudioInputDevice;

                                        if (adaptorOutputDevice != null)
                                        {
                                            selectedAudioOutputDevice = GetAudioOutputDeviceOrLogFailure(adaptorOutputDevice.name);
                                        }
                                        this.SelectedAudioOutputDevice = selectedAudioOutputDevice;

                                        if (adaptorRingerDevice != null)
                                        {
                                            // The ringer is resolved against the output device
                                            // collection, because there is no separate ringer
                                            // collection.
                                            selectedAudioRingerDevice = GetAudioOutputDeviceOrLogFailure(adaptorRingerDevice.name);
                                        }
                                        this.SelectedAudioRingerDevice = selectedAudioRingerDevice;
                                    });
                               
                                // Removal uses the same snapshot arrays as the add step. Any
                                // device not named in the latest output or input list is dropped
                                // from its collection.
                                RemoveOldAudioDevices(audioInputDevices, adaptorInputDevices);
                                RemoveOldAudioDevices(audioOutputDevices, adaptorOutputDevices);
                                // Each plugged-in argument is the last device newly added in this
                                // refresh, or null when nothing new appeared. For example, adding
                                // only a headset's input gives a non-null input argument and a
                                // null output argument.
                                AutoSelectAudioDevices(pluggedInInputDevice, pluggedInOutputDevice);
                            });
                    }
                    catch (AdaptorException e)
                    {
                        // An AdaptorException from the adaptor reads is not rethrown. It is
                        // recorded on the client as a RefreshAudioDevicesFailed error, and that
                        // error is added through the dispatcher.
                        this.Dispatcher.RunWithAccess(
                            delegate()
                            {
                                client.AddError(new Data.Error(ErrorType.RefreshAudioDevicesFailed, e));
                            });
                    }
                    catch (NullReferenceException)
                    {
                        // Log an error instead of crashing.
                        log.Warn("Attempted to RefreshAudioDevices after host was destroyed");
                    }
                    catch (ObjectDisposedException)
                    {
                        // Log an error instead of crashing.
                        log.Warn("Attempted to RefreshAudioDevices after proxy was stopped");
                    }
                });
        }
        
        /// <summary>
        /// Merges by device name. Entries whose names already exist are updated in place, and
        /// others are created and appended. Returns the last newly appended device in array order,
        /// or null when nothing new was found or the array was null. For example, existing A with
        /// incoming A, B and C adds B and C and returns C.
        /// </summary>
        private Data.AudioDevice AddNewAudioDevices(ObservableCollection<Data.AudioDevice> audioDevices, ServiceAdaptors.ServiceClients.AudioService.AudioDevice[] adaptorAudioDevices)
        {
            Data.AudioDevice lastPluggedInAudioDevice = null;
            if (adaptorAudioDevices != null)
            {
                Data.AudioDevice audioDevice;
                foreach (ServiceAdaptors.ServiceClients.AudioService.AudioDevice adaptorAudioDevice in adaptorAudioDevices)
                {
                    // A repeated name within one snapshot finds the entry appended for its first
                    // occurrence, so it updates that entry instead of adding a duplicate.
                    audioDevice = GetAudioDevice(adaptorAudioDevice.name, audioDevices);

                    if (audioDevice != null)
                    {
                        audioDevice.Update(adaptorAudioDevice);
                    }
                    else
                    {
                        audioDevice = new Data.AudioDevice(adaptorAudioDevice);
                        audioDevices.Add(audioDevice);
                        lastPluggedInAudioDevice = audioDevice;
                    }
                }
            }

            return lastPluggedInAudioDevice;
        }

        /// <summary>
        /// Same merge for the callback listener's AudioDevice type. That is a different type from
        /// the service client's, so the loop is repeated for it.
        /// </summary>
        private Data.AudioDevice AddNewAudioDevices(ObservableCollection<Data.AudioDevice> audioDevices, ServiceAdaptors.CallbackListeners.AudioService.AudioDevice[] adaptorAudioDevices)
        {
            Data.AudioDevice lastPluggedInAudioDevice = null;
            if (adaptorAudioDevices != null)
            {
                Data.AudioDevice audioDevice;
                foreach (ServiceAdaptors.CallbackListeners.AudioService.AudioDevice adaptorAudioDevice in adaptorAudioDevices)
                {
                    audioDevice = GetAudioDevice(adaptorAudioDevice.name, audioDevices);

                    if (audioDevice != null)
                    {
                        audioDevice.Update(adaptorAudioDevice);
                    }
                    else
                    {
                        audioDevice = new Data.AudioDevice(adaptorAudioDevice);
                        audioDevices.Add(audioDevice);
                        lastPluggedInAudioDevice = audioDevice;
                    }
                }
            }

            return lastPluggedInAudioDevice;
        }

        /// <summary>
        /// Keeps only the devices whose names appear in the snapshot. Each adaptor name is looked
        /// up, and every collection entry without a match is removed. A null array matches nothing,
        /// so every device is removed. For example, collection A, B and C with snapshot A and C
        /// removes B.
        /// </summary>
        private void RemoveOldAudioDevices(ObservableCollection<Data.AudioDevice> audioDevices, ServiceAdaptors.ServiceClients.AudioService.AudioDevice[] adaptorAudioDevices)
        {
            List<Data.AudioDevice> selectedAudioDevices = new List<Data.AudioDevice>();
            if (adaptorAudioDevices != null)
            {
                Data.AudioDevice audioDevice;
                foreach (ServiceAdaptors.ServiceClients.AudioService.AudioDevice adaptorAudioDevice in adaptorAudioDevices)
                {
                    audioDevice = GetAudioDevice(adaptorAudioDevice.name, audioDevices);
                    selectedAudioDevices.Add(audioDevice);
                }
            }

            // Removals are collected first and applied in a second loop. Removing from
            // audioDevices while it is being enumerated would break the enumerator.
            List<Data.AudioDevice> removedDevices = new List<Data.AudioDevice>();
            foreach (Data.AudioDevice audioDevice in audioDevices)
            {
                if (!selectedAudioDevices.Contains(audioDevice))
                {
                    removedDevices.Add(audioDevice);
                }
            }

            foreach (Data.AudioDevice removedDevice in removedDevices)
            {
                audioDevices.Remove(removedDevice);
            }
        }

        /// <summary>
        /// Returns the first entry whose name equals the given name with string.Equals, which is a
        /// case-sensitive ordinal comparison. A null name, or no match, gives null.
        /// </summary>
        private Data.AudioDevice GetAudioDevice(string name, ObservableCollection<Data.AudioDevice> audioDevices)
        {
            if (name != null)
            {
                foreach (Data.AudioDevice audioDevice in audioDevices)
                {
                    if (name.Equals(audioDevice.Name))
                    {
                        return audioDevice;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// With no plugged-in devices, only the saved preferences, the client fallbacks and the
        /// first-device fallback can change the selections.
        /// </summary>
        private void AutoSelectAudioDevices()
        {
            AutoSelectAudioDevices(null, null); //if null, the audio input and output devices are not newly plugged in.
        }
 
        /// <summary>
        /// Tries to select Audio Input/Output and Ringer Device for the following conditions
        /// ===============================================================================
        /// 1. If Mode is NotNull - if the settings contains different audio device (not null),
        ///    set that device. Else check for newly plugged in devices (which are attached in
        ///    pluggedInInputDevice and pluggedInOutputDevice Build Data.AudioDevice objects).
        ///    If nothing found use the other audio device at [0] index.
        ///
        /// 2. If Mode is Last Plugged In - if there is a new audio device which is not null,
        ///    use that device. Else try to use the other audio device at [0] index.
        ///
        /// 3. If Mode is OsDefault - do nothing
        /// </summary>
        /// <param name="pluggedInInputDevice">Newly plugged in Audio Input device</param>
        /// <param name="pluggedInOutputDevice">Newly plugged in Audio Output device</param>
        private void AutoSelectAudioDevices(Data.AudioDevice pluggedInInputDevice, Data.AudioDevice pluggedInOutputDevice)
        {
            // In NotNull mode the saved configuration key wins, then the newly plugged device.
            // When neither is available this block leaves the current selection as it is and only
            // logs.
            if (this.AudioInputDeviceAutoSelectionMode == AutoSelectionMode.NotNull)
            {
                log.Debug("*************************** Looking for Preferred Audio Input Device ***************************");

                Data.AudioDevice audioInputDevice = GetRetainedAudioDevice(this.SelectedAudioInputDeviceConfigKey, audioInputDevices);
                if (audioInputDevice != null)
                {
                    log.Debug("Preferred AudioInputDevice found : (" + audioInputDevice.Name + ") Setting this as current AudioInputDevice");
                    this.SelectedAudioInputDevice = audioInputDevice;
                }
                else if (pluggedInInputDevice != null)
                {                    
                    log.Debug("Preferred Input device not found. Setting just plugged in device (" + pluggedInInputDevice.Name + ") as current AudioInputDevice");
                    this.SelectedAudioInputDevice = pluggedInInputDevice;
                }
                else
                {
                    log.Debug("Using OS default Input device as current AudioInputDevice");
                }
            }
            else if (pluggedInInputDevice != null && this.AudioInputDeviceAutoSelectionMode == AutoSelectionMode.LastPluggedIn)
            {
                // In LastPluggedIn mode a newly plugged input device always replaces the current
                // selection. When nothing was plugged in, the selection is left alone.
                this.SelectedAudioInputDevice = pluggedInInputDevice;
            }

            // The output device follows the same rules as the input device, using its own mode,
            // configuration key and plugged-in output device.
            if (this.AudioOutputDeviceAutoSelectionMode == AutoSelectionMode.NotNull)
            {
                log.Debug("*************************** Looking for Preferred Audio Output Device ***************************");

                Data.AudioDevice audioOutputDevice = GetRetainedAudioDevice(this.SelectedAudioOutputDeviceConfigKey, audioOutputDevices);
                if (audioOutputDevice != null)
                {
                    log.Debug("Preferred AudioOutputDevice found : (" + audioOutputDevice.Name + ") Setting this as current selected AudioOutputDevice");
                    this.SelectedAudioOutputDevice = audioOutputDevice;
                }
                else if (pluggedInOutputDevice != null)
                {
                    log.Debug("Preferred Audio Output Device not found. Setting just plugged in device (" + pluggedInOutputDevice.Name + ") as current selected AudioOutputDevice");
                    this.SelectedAudioOutputDevice = pluggedInOutputDevice;
                }
                else
                {
                    log.Debug("Using OS default Output device as current AudioOutputDevice");
                }
            }
            else if (pluggedInOutputDevice != null && AudioOutputDeviceAutoSelectionMode == AutoSelectionMode.LastPluggedIn)
            {
                this.SelectedAudioOutputDevice = pluggedInOutputDevice;
            }

            // The ringer follows the same rules, but it is resolved in the output collection and
            // falls back to the plugged-in output device, since ringers are output devices.
            if (this.AudioRingerDeviceAutoSelectionMode == AutoSelectionMode.NotNull)
            {
                log.Debug("*************************** Looking for Preferred Audio Ringer Device ***************************");
                
                Data.AudioDevice audioRingerDevice = GetRetainedAudioDevice(this.SelectedAudioRingerDeviceConfigKey, audioOutputDevices);
                if (audioRingerDevice != null)
                {
                    log.Debug("Preferred AudioRingerDevice found : (" + audioRingerDevice.Name + ") Setting this as current selected AudioRingerDevice");
                    this.SelectedAudioRingerDevice = audioRingerDevice;
                }
                else if (pluggedInOutputDevice != null)
                {
                    log.Debug("Preferred AudioRingerDevice not found. Setting just plugged in device (" + pluggedInOutputDevice.Name + ") as current selected AudioRingerDevice");
                    this.SelectedAudioRingerDevice = pluggedInOutputDevice;
                }
                else
                {
                    log.Debug("Using OS default Output device as current AudioRingerDevice");
                }
            }
            else if (pluggedInOutputDevice != null && this.AudioRingerDeviceAutoSelectionMode == AutoSelectionMode.LastPluggedIn)
            {
                this.SelectedAudioRingerDevice = pluggedInOutputDevice;
            }

            // This is the last fallback for each role. It runs when the selection is still null,
            // devices exist, and the mode is not OsDefault. The client callback is tried first and
            // the first listed device second. For example, NotNull mode with nothing saved,
            // nothing plugged in, no callback and input devices X and Y selects X.
            if (this.SelectedAudioInputDevice == null &&
                this.audioInputDevices.Count > 0 &&
                this.AudioInputDeviceAutoSelectionMode != AutoSelectionMode.OsDefault)
            {
                // A callback that returns null falls through to the first device, so a non-empty
                // list always ends with a selection.
                if (ClientAudioInputFallbackSelection != null)
                {
                    this.SelectedAudioInputDevice = ClientAudioInputFallbackSelection();
                }
                if (this.SelectedAudioInputDevice == null)
                {
                    this.SelectedAudioInputDevice = this.audioInputDevices[0];
                }
            }

            if (this.SelectedAudioOutputDevice == null &&
                this.audioOutputDevices.Count > 0 &&
                this.AudioOutputDeviceAutoSelectionMode != AutoSelectionMode.OsDefault)
            {
                if (ClientAudioOutputFallbackSelection != null)
                {
                    this.SelectedAudioOutputDevice = ClientAudioOutputFallbackSelection();
                }
                if (this.SelectedAudioOutputDevice == null)
                {
                    this.SelectedAudioOutputDevice = this.audioOutputDevices[0];
                }
            }

            // The ringer fallback draws from the output collection, as the preference lookup above
            // does.
            if (this.SelectedAudioRingerDevice == null &&
                this.audioOutputDevices.Count > 0 &&
                this.AudioRingerDeviceAutoSelectionMode != AutoSelectionMode.OsDefault)
            {
                if (ClientAudioRingerFallbackSelection != null)
                {
                    this.SelectedAudioRingerDevice = ClientAudioRingerFallbackSelection();
                }
                if (this.SelectedAudioRingerDevice == null)
                {
                    this.SelectedAudioRingerDevice = this.audioOutputDevices[0];
                }
            }            
        }

        /// <summary>
        /// Restores each role from its saved configuration key when that device is present.
        /// Otherwise it reinstates the device the caller passes in. Matches from the saved key are
        /// assigned directly, while fallbacks go through RunNonLocalUpdate. A null initial device
        /// sets that role to null, because this method has no first-device fallback.
        /// </summary>
        private void RestoreAudioDeviceSelection(Data.AudioDevice initialAudioInputDevice, Data.AudioDevice initialAudioOutputDevice, Data.AudioDevice initialAudioRingerDevice) 
        {
            log.Debug("RestoreAudioDeviceSelection: <<<<<< Checking for saved Audio Input Device >>>>>>");
            Data.AudioDevice audioInputDevice = GetRetainedAudioDevice(this.SelectedAudioInputDeviceConfigKey, audioInputDevices);
            if (audioInputDevice != null)
            {
                log.Debug("RestoreAudioDeviceSelection: Preferred Audio Input Device : (" + audioInputDevice.Name + "). Setting this as current selected AudioInputDevice");
                this.SelectedAudioInputDevice = audioInputDevice;
            }
            else
            {
                client.RunNonLocalUpdate(
                    delegate()
                    {
                        this.SelectedAudioInputDevice = initialAudioInputDevice;
                    });
            }

            log.Debug("RestoreAudioDeviceSelection: <<<<<< Checking for saved Audio Output Device >>>>>>");
            // The output device is restored in the same way, with its own configuration key and
            // initial device.
            Data.AudioDevice audioOutputDevice = GetRetainedAudioDevice(this.SelectedAudioOutputDeviceConfigKey, audioOutputDevices);
            if (audioOutputDevice != null)
            {
                log.Debug("RestoreAudioDeviceSelection: Preferred Audio Output Device : (" + audioOutputDevice.Name + "). Setting this as current selected AudioOutputDevice");
                this.SelectedAudioOutputDevice = audioOutputDevice;
            }
            else 
            {
                client.RunNonLocalUpdate(
                    delegate()
                    {
                        this.SelectedAudioOutputDevice = initialAudioOutputDevice;
                    });
            }

            log.Debug("RestoreAudioDeviceSelection: <<<<<< Checking for saved Audio Ringer Device >>>>>>");
            // The ringer's saved key is looked up in the output collection, matching where
            // auto-selection looks for it.
            Data.AudioDevice audioRingerDevice = GetRetainedAudioDevice(this.SelectedAudioRingerDeviceConfigKey, audioOutputDevices);
            if (audioRingerDevice != null)
            {
                log.Debug("RestoreAudioDeviceSelection: Preferred Audio Ringer Device : (" + audioRingerDevice.Name + "). Setting this as current selected AudioRingerDevice");
                this.SelectedAudioRingerDevice = audioRingerDevice;
            }
            else
            {
                client.RunNonLocalUpdate(
                    delegate()
                    {
                        this.SelectedAudioRingerDevice = initialAudioRingerDevice;
                    });
            }
        }
        #endregion

    }
}
