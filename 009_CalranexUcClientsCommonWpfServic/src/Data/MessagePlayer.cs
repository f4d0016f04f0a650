/*
 * Drives voice-mail playback through one shared player object. Open and OpenAndPlay open a review
 * session through the client host's VoiceMailAdaptor; the play, pause, stop, skip and close
 * methods each send one command for currentSession. Adaptor failures are added to the client's
 * error list instead of being thrown to the caller. Results come back separately through Update,
 * which accepts events only for sessions this player opened and has not yet seen closed, rebuilds
 * the part list, copies position, reason and state onto the matching VoiceMailEvent, and publishes
 * Status. OpenAndPlay and Update share playWhenReady and startPosition, so playback starts only
 * once the session reports it is ready. Volume changes from a bound slider are debounced before
 * being sent.
 */
namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Threading;

    using log4net;
    using Calranex.Uc.Clients.Common.ServiceAdaptors;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.CallbackListeners.VoiceMailService;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Events;
    using Calranex.Uc.Clients.Common.ServiceAdaptors.Exceptions;

    using System.Windows;
    using System.Windows.Threading;

    /*
     * This is an INTERNAL class and should never be exposed outside of the WPF services. 
     * The WPF or the WPF MVVM should use the EVENT to get the data (for example, playback 
     * start position and new status info)
     */
    public class MessagePlayer : DependencyObject
    {
        #region Private member
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Guards the lazy creation in Instance, so all callers share one player.
        /// </summary>
        private static readonly Object singletonLock = new Object();
        private static MessagePlayer singleton;

        /// <summary>
        /// Session ids opened by Open or OpenAndPlay and not yet reported CLOSED. Update drops
        /// events for any other id. Opening a new message does not close the previous session here,
        /// so more than one id can be listed at once.
        /// </summary>
        private readonly IList<String> unclosedSessions = new List<String>();
        private ServicesClient client;
        /// <summary>
        /// Session id from the most recent successful open. Every playback command and both close
        /// methods act on this one.
        /// </summary>
        private String currentSession;

        /// <summary>
        /// Set while a debounced volume send is pending, so further slider changes do not start a
        /// second send. The pending send picks those changes up by polling.
        /// </summary>
        private Boolean volumeChangeInProgress = false;
        //slider's binding is delayed by 200ms, we have to catch up with the delay specified in the binding, otherwise the volume controller has a stagger effect
        private int sliderBindingDelay = 200;

        /// <summary>
        /// Created on first use of MessageParts and then reused.
        /// </summary>
        private ReadOnlyObservableCollection<MessagePart> readOnlyMessageParts;
        #endregion 

        #region Dependency properties

        /// <summary>
        /// Id of the message whose session is open, or empty when there is none. It is set only
        /// after the adaptor has opened the session, and cleared when a CLOSED event for that
        /// message arrives.
        /// </summary>
        internal static readonly DependencyPropertyKey MessageIdPropertyKey = DependencyProperty.RegisterReadOnly(
            "MessageId",
            typeof(String),
            typeof(MessagePlayer),
            new UIPropertyMetadata(null));

        public static readonly DependencyProperty MessageIdProperty = MessageIdPropertyKey.DependencyProperty;
        public String MessageId
        {
            get { return (String)GetValue(MessageIdProperty); }
            internal set { SetValue(MessageIdPropertyKey, value); }
        }

        /// <summary>
        /// Last player state delivered to Update and mapped by Convert. Starts as Unknown.
        /// </summary>
        internal static readonly DependencyPropertyKey StatusPropertyKey = DependencyProperty.RegisterReadOnly(
            "Status",
            typeof(Status),
            typeof(MessagePlayer),
            new UIPropertyMetadata(Status.Unknown));

        public static readonly DependencyProperty StatusProperty = StatusPropertyKey.DependencyProperty;
        public Status Status
        {
            get { return (Status)GetValue(StatusProperty); }
            internal set { SetValue(StatusPropertyKey, value); }
        }

        //changing the volume doesn't mean it is changed, 
        public static readonly DependencyProperty VolumeProperty = DependencyProperty.Register(
            "Volume",
            typeof(Int32),
            typeof(MessagePlayer),
            new UIPropertyMetadata(-1, OnVolumeChanged));

        /// <summary>
        /// Writable so a slider can bind to it two-way. The default of -1 means no volume has been
        /// set yet, and every change runs OnVolumeChanged.
        /// </summary>
        public Int32 Volume
        {
            get { return (Int32)GetValue(VolumeProperty); }
            set { SetValue(VolumeProperty, value); }
        }

        /// <summary>
        /// Length of the open message, taken from the session on each PLAYBACK_READY. Zero until
        /// the first one arrives.
        /// </summary>
        internal static readonly DependencyPropertyKey TotalDurationPropertyKey = DependencyProperty.RegisterReadOnly(
            "TotalDuration",
            typeof(long),
            typeof(MessagePlayer),
            new UIPropertyMetadata((long)0));

        public static readonly DependencyProperty TotalDurationProperty = TotalDurationPropertyKey.DependencyProperty;
        public long TotalDuration
        {
            get { return (long)GetValue(TotalDurationProperty); }
            internal set { SetValue(TotalDurationPropertyKey, value); }
        }

        #endregion

        #region Public properties
        
        //Convenient for collections
        internal ObservableCollection<MessagePart> messageParts = new ObservableCollection<MessagePart>();
        /// <summary>
        /// Returns the same wrapper on every call. Bindings therefore see parts added to or cleared
        /// from messageParts through its change notifications.
        /// </summary>
        public ReadOnlyObservableCollection<MessagePart> MessageParts
        { 
            get
            {
                if (this.readOnlyMessageParts == null)
                {
                    this.readOnlyMessageParts = new ReadOnlyObservableCollection<MessagePart>(this.messageParts);
                }
                return this.readOnlyMessageParts;
            }    
        }

       
        #endregion

        /// <summary>
        /// Created on first access under singletonLock, so concurrent first calls still receive one
        /// instance.
        /// </summary>
        public static MessagePlayer Instance
        {
            get
            {
                lock (singletonLock)
                {
                    if (singleton == null)
                    {
                        singleton = new MessagePlayer();
                    }

                    return singleton;
                }
            }
        }

        /// <summary>
        /// MessageId starts as the empty string rather than null. The comparisons in Open and
        /// OpenAndPlay and the CLOSED reset in Update then all use the same value for "no message".
        /// </summary>
        private MessagePlayer() 
        {
            this.client = ServicesClient.Instance;
            this.MessageId = String.Empty;
        }

        /// <summary>
        /// Applies one player event. An event whose session id is not in unclosedSessions is only
        /// logged, which also drops late events for sessions already closed. Otherwise
        /// PLAYBACK_READY refreshes the duration and part list, and the first VoiceMailEvent with
        /// the same message id gets position, timestamp, reason and state. Status is set last.
        /// </summary>
        public void Update(VoiceMailMessagePlayerEventArgs e)
        {
            if (this.unclosedSessions.Contains(e.Session.sessionId))
            {
                if (e.Event.eventType == MessagePlayerEventType.PLAYBACK_READY)
                {
                    this.TotalDuration = e.Session.totalDuration;
                    // When the ready event carries no part indexes, the existing parts are left as
                    // they are.
                    if (e.Session.partStartTimeIndexes != null)
                    {
                        // Each PLAYBACK_READY carries the session's whole part list, so it
                        // replaces the parts held from an earlier ready or message.
                        this.messageParts.Clear();
                        for (int i = 0; i < e.Session.partStartTimeIndexes.Length; ++i)
                        {
                            MessagePart messagePart = new MessagePart();
                            messagePart.StartTimeIndex = e.Session.partStartTimeIndexes[i];
                            // partDurations is read with the same index, so it must be at least as
                            // long as partStartTimeIndexes.
                            messagePart.Duration = e.Session.partDurations[i];
                            // With beeps included, parts at even indexes are beeps. For four
                            // parts, indexes 0 and 2 are marked and 1 and 3 are not.
                            if (e.Session.partsIncludeAudioBeep && i % 2 == 0)
                                messagePart.IsBeep = true;
                            
                            this.messageParts.Add(messagePart);
                        }
                    }
                }
                String messageId = e.Session.messageId;
                // Only the first event with this message id is updated. The break after the state
                // switch ends the search.
                foreach (VoiceMailEvent evt in ServicesClient.Instance.CommunicationEventManager.voiceMailEvents)
                {
                    if (evt.MessageId == messageId)
                    {
                        evt.LastKnownPosition = e.Event.position;
                        // The player timestamp is converted from milliseconds since the Unix epoch
                        // to local time.
                        evt.PlayerStateTimestamp = JavaTimeStampToDateTime(e.Event.timestamp);

                        // Any reason not listed here leaves PlayerStateReason unchanged.
                        switch (e.Event.eventReason)
                        {
                            case MessagePlayerEventReason.ERROR:
                                evt.PlayerStateReason = VoiceMailEvent.MessagePlayerStateReason.Error;
                                break;
                            case MessagePlayerEventReason.NOT_SET:
                                evt.PlayerStateReason = VoiceMailEvent.MessagePlayerStateReason.NotSet;
                                break;
                            case MessagePlayerEventReason.PLAYBACK_ENDED_DEVICE_CLOSED:
                                evt.PlayerStateReason = VoiceMailEvent.MessagePlayerStateReason.PlaybackEndedDeviceClosed;
                                break;
                            case MessagePlayerEventReason.PLAYBACK_ENDED_END_OF_MEDIA:
                                evt.PlayerStateReason = VoiceMailEvent.MessagePlayerStateReason.PlaybackEndedEndOfMedia;
                                break;
                            case MessagePlayerEventReason.PLAYBACK_ENDED_ERROR:
                                evt.PlayerStateReason = VoiceMailEvent.MessagePlayerStateReason.PlaybackEndedError;
                                break;
                            case MessagePlayerEventReason.PLAYBACK_ENDED_SESSION_CLOSED:
                                evt.PlayerStateReason = VoiceMailEvent.MessagePlayerStateReason.PlaybackEndedSessionClosed;
                                break;
                            case MessagePlayerEventReason.PLAYBACK_ENDED_USER_ACTION_CLOSED:
                                evt.PlayerStateReason = VoiceMailEvent.MessagePlayerStateReason.PlaybackEndedUserActionClosed;
                                break;
                            case MessagePlayerEventReason.PLAYBACK_ENDED_USER_ACTION_PAUSE:
                                evt.PlayerStateReason = VoiceMailEvent.MessagePlayerStateReason.PlaybackEndedUserActionPaused;
                                break;
                            case MessagePlayerEventReason.PLAYBACK_ENDED_USER_ACTION_STOP:
                                evt.PlayerStateReason = VoiceMailEvent.MessagePlayerStateReason.PlaybackEndedUserActionStopped;
                                break;
                            case MessagePlayerEventReason.UNKNOWN:
                                evt.PlayerStateReason = VoiceMailEvent.MessagePlayerStateReason.Unknown;
                                break;
                            default:
                                break;
                        }

                        switch (e.Event.eventType)
                        {
                            case MessagePlayerEventType.CREATED:
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Initializing;
                                break;
                            case MessagePlayerEventType.BUFFERING:
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Buffering;
                                break;
                            // DEVICE_READY and PLAYBACK_READY both show as Buffering on the event.
                            // Status still tells them apart through Convert.
                            case MessagePlayerEventType.DEVICE_READY:
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Buffering;
                                break;
                            case MessagePlayerEventType.ERROR:
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Error;
                                break;
                            case MessagePlayerEventType.PAUSED:
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Paused;
                                break;
                            case MessagePlayerEventType.PLAYBACK_READY:
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Buffering;
                                // Set by OpenAndPlay. The first ready event after it starts
                                // playback at the requested position, and clearing the flag stops
                                // later ready events from restarting playback.
                                if (this.playWhenReady)
                                {
                                    this.Play(this.startPosition);
                                    this.playWhenReady = false;
                                }
                                break;
                            case MessagePlayerEventType.PLAYER_INITIALIZED:
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Initializing;
                                break;
                            case MessagePlayerEventType.PLAYER_INITIALIZING:
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Initializing;
                                break;
                            case MessagePlayerEventType.PLAYING:
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Playing;
                                // The message is marked read once, on the first PLAYING event.
                                if (!evt.Read)
                                {
                                    evt.MarkAsRead();
                                }
                                break;
                            case MessagePlayerEventType.STOPPED:
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Stopped;
                                // Stopping rewinds the remembered position to the start.
                                evt.LastKnownPosition = 0;
                                break;
                            case MessagePlayerEventType.UNKNOWN:
                                // UNKNOWN is shown as Closed on the event, but unlike CLOSED it
                                // leaves the session in unclosedSessions.
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Closed;
                                break;
                            case MessagePlayerEventType.CLOSED:
                                evt.PlayerState = VoiceMailEvent.MessagePlayerState.Closed;
                                // After removal, any further events for this session are only
                                // logged.
                                this.unclosedSessions.Remove(e.Session.sessionId);
                                evt.LastKnownPosition = 0;

                                //the message has been closed, and hence we should reset the message
                                {
                                    // Clearing MessageId lets a later Open of the same message
                                    // start a new session, since Open skips ids equal to
                                    // MessageId.
                                    if (e.Session.messageId == this.MessageId)
                                    {
                                        this.MessageId = String.Empty;
                                    }
                                    break;
                                }
                        }
                        break;
                    }
                }

                // Convert throws ArgumentException for event types it does not list. By then the
                // VoiceMailEvent has already been updated.
                this.Status = this.Convert(e.Event.eventType);
            }
            else
            {
                // Reached for sessions never opened here and for sessions whose CLOSED event was
                // already handled.
                log.Warn("Received VoiceMailMessagePlayerEvent for session id " + e.Session.sessionId + " when current session is " + this.currentSession);
            }
        }

        /// <summary>
        /// Shared with Update. The play request and its position wait here until a PLAYBACK_READY
        /// event arrives.
        /// </summary>
        private Boolean playWhenReady = false;
        private long startPosition;
        /// <summary>
        /// Records the start position and requests play-on-ready, then opens a session only when
        /// messageId differs from MessageId. A null id throws ArgumentNullException on the calling
        /// thread. When the message is already open, no new session is opened and playback waits
        /// for the next ready event.
        /// </summary>
        internal void OpenAndPlay(String messageId, long startPosition)
        {
            this.playWhenReady = true;
            this.startPosition = startPosition;
            if (this.MessageId != messageId)
            {
                if (messageId != null)
                {
                    Dispatcher.RunWithoutAccess(
                        () =>
                        {
                            try
                            {
                                // currentSession is assigned and added to unclosedSessions before
                                // MessageId changes, so events for the new session are accepted
                                // from then on.
                                this.currentSession = this.client.host.VoiceMailAdaptor.OpenMessagePlayerForReview(messageId);
                                this.unclosedSessions.Add(this.currentSession);
                                //Set the message id should happen when RTP is set up
                                Dispatcher.RunWithAccess(() => this.MessageId = messageId);
                            }
                            catch (AdaptorException e)
                            {
                                // On failure currentSession, unclosedSessions and MessageId keep
                                // their earlier values. Only an OpenMessagePlayerFailed error is
                                // added.
                                Dispatcher.RunWithAccess(() => this.client.AddError(new Error(ErrorType.OpenMessagePlayerFailed, e)));
                            }
                        });
                }
                else
                {
                    throw new System.ArgumentNullException("messageId", "MessageId cannot be null");
                }
            }
        }

        /// <summary>
        /// Same as OpenAndPlay without the play-on-ready request. Calling it with the current
        /// MessageId does nothing.
        /// </summary>
        internal void Open(String messageId)
        {
            if (this.MessageId != messageId)
            {
                if (messageId != null)
                {
                    Dispatcher.RunWithoutAccess(
                        () =>
                        {
                            try
                            {
                                this.currentSession = this.client.host.VoiceMailAdaptor.OpenMessagePlayerForReview(messageId);
                                this.unclosedSessions.Add(this.currentSession);
                                //Set the message id should happen when RTP is set up
                                Dispatcher.RunWithAccess(() => this.MessageId = messageId);
                            }
                            catch (AdaptorException e)
                            {
                                Dispatcher.RunWithAccess(() => this.client.AddError(new Error(ErrorType.OpenMessagePlayerFailed, e)));
                            }
                        });
                }
                else
                {
                    throw new System.ArgumentNullException("messageId", "MessageId cannot be null");
                }
            }
        }

        /// <summary>
        /// Closes currentSession. unclosedSessions and MessageId are updated only when the matching
        /// CLOSED event reaches Update.
        /// </summary>
        public void Close()
        {
            Dispatcher.RunWithoutAccess(
                () =>
                {
                    try
                    {
                        this.client.host.VoiceMailAdaptor.CloseMessagePlayer(this.currentSession);
                    }
                    catch (AdaptorException e)
                    {
                        Dispatcher.RunWithAccess(() => this.client.AddError(new Error(ErrorType.CloseMessagePlayerFailed, e)));
                    }
                });
        }

        /// <summary>
        /// Same close call as Close, but passed to RunWithAccess instead of RunWithoutAccess.
        /// Errors are reported the same way.
        /// </summary>
        public void BlockingClose()
        {
            Dispatcher.RunWithAccess(
                () =>
                {
                    try
                    {
                        this.client.host.VoiceMailAdaptor.CloseMessagePlayer(this.currentSession);
                    }
                    catch (AdaptorException e)
                    {
                        Dispatcher.RunWithAccess(() => this.client.AddError(new Error(ErrorType.CloseMessagePlayerFailed, e)));
                    }
                });
        }
        /// <summary>
        /// Starts from index 0.
        /// </summary>
        internal void Play()
        {
            this.Play(0);
        }

        /// <summary>
        /// index is passed to the adaptor as the start point. OpenAndPlay uses this overload with
        /// the position it was given.
        /// </summary>
        internal void Play(long index)
        {
            Dispatcher.RunWithoutAccess(
                () =>
                {
                    try
                    {
                        this.client.host.VoiceMailAdaptor.PlayMessagePlayer(this.currentSession, index);
                    }
                    catch (AdaptorException e)
                    {
                        Dispatcher.RunWithAccess(() => this.client.AddError(new Error(ErrorType.PlayMessagePlayerFailed, e)));
                    }
                });
        }

        internal void Pause()
        {
            Dispatcher.RunWithoutAccess(
                () =>
                {
                    try
                    {
                        this.client.host.VoiceMailAdaptor.PauseMessagePlayer(this.currentSession);
                    }
                    catch (AdaptorException e)
                    {
                        Dispatcher.RunWithAccess(() => this.client.AddError(new Error(ErrorType.PauseMessagePlayerFailed, e)));
                    }
                });
        }

        /// <summary>
        /// A STOPPED event later resets the event's LastKnownPosition to 0 in Update.
        /// </summary>
        internal void Stop()
        {
            Dispatcher.RunWithoutAccess(
                () =>
                {
                    try
                    {
                        this.client.host.VoiceMailAdaptor.StopMessagePlayer(this.currentSession);
                    }
                    catch (AdaptorException e)
                    {
                        Dispatcher.RunWithAccess(() => this.client.AddError(new Error(ErrorType.StopMessagePlayerFailed, e)));
                    }
                });
        }

        /// <summary>
        /// Part and time skips act on currentSession. No step size is passed from here.
        /// </summary>
        internal void SkipBackwardPart()
        {
            Dispatcher.RunWithoutAccess(
                () =>
                {
                    try
                    {
                        this.client.host.VoiceMailAdaptor.SkipBackwardPartMessagePlayer(this.currentSession);
                    }
                    catch (AdaptorException e)
                    {
                        Dispatcher.RunWithAccess(() => this.client.AddError(new Error(ErrorType.SkipBackwardPartMessagePlayerFailed, e)));
                    }
                });
        }

        internal void SkipForwardPart()
        {
            Dispatcher.RunWithoutAccess(
                () =>
                {
                    try
                    {
                        this.client.host.VoiceMailAdaptor.SkipForwardPartMessagePlayer(this.currentSession);
                    }
                    catch (AdaptorException e)
                    {
                        Dispatcher.RunWithAccess(() => this.client.AddError(new Error(ErrorType.SkipForwardPartMessagePlayerFailed, e)));
                    }
                });
        }

        internal void SkipBackwardTime()
        {
            Dispatcher.RunWithoutAccess(
                () =>
                {
                    try
                    {
                        this.client.host.VoiceMailAdaptor.SkipBackwardTimeMessagePlayer(this.currentSession);
                    }
                    catch (AdaptorException e)
                    {
                        Dispatcher.RunWithAccess(() => this.client.AddError(new Error(ErrorType.SkipBackwardTimeMessagePlayerFailed, e)));
                    }
                });
        }

        internal void SkipForwardTime()
        {
            Dispatcher.RunWithoutAccess(
                () =>
                {
                    try
                    {
                        this.client.host.VoiceMailAdaptor.SkipForwardTimeMessagePlayer(this.currentSession);
                    }
                    catch (AdaptorException e)
                    {
                        Dispatcher.RunWithAccess(() => this.client.AddError(new Error(ErrorType.SkipForwardTimeMessagePlayerFailed, e)));
                    }
                });
        }

        /// <summary>
        /// Debounces slider changes. When a local change arrives and no send is pending, it sleeps
        /// sliderBindingDelay, re-reads Volume, and repeats until two readings match, then sends
        /// that value. If the adaptor fails, the error is added and Volume is restored to the value
        /// held before the first change.
        /// </summary>
        private static void OnVolumeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MessagePlayer player = obj as MessagePlayer;
            // Changes made while a send is pending, or when the client is not in a local update,
            // are not sent from here.
            if (player.client.LocalUpdate && !player.volumeChangeInProgress)
            {
                //we filter the update when in the change is still in progress
                player.volumeChangeInProgress = true;
                int value = player.Volume;
                int oldValue = (int)args.OldValue;
                int delay = player.sliderBindingDelay;
                Dispatcher.CurrentDispatcher.RunWithoutAccess(
                    () =>
                    {
                        try
                        {
                            // Example: the slider moves from 30 to 40, then to 55 within 200 ms.
                            // The first poll reads 55, which differs from 40, so it waits again;
                            // the next poll reads 55 again, so 55 is sent.
                            while (true)
                            {
                                Thread.Sleep(delay);
                                int newValue = value;
                                // Volume is a dependency property, so it is read through the
                                // player's Dispatcher rather than from this thread.
                                player.Dispatcher.RunWithAccess(true, () => newValue = player.Volume);
                                if (newValue == value)
                                {
                                    break;
                                }
                                else
                                {
                                    value = newValue;
                                }
                            }

                            try
                            {
                                // Called without a session id, unlike the playback commands.
                                player.client.host.VoiceMailAdaptor.SetVolumeMessagePlayer(value);
                            }
                            catch (AdaptorException e)
                            {
                                player.Dispatcher.RunWithAccess(() =>
                                    {
                                        player.client.AddError(new Error(ErrorType.SetCurrentInputVolumeFailed, e));
                                        // The restore goes through RunNonLocalUpdate, while
                                        // OnVolumeChanged only sends when client.LocalUpdate is
                                        // true.
                                        player.client.RunNonLocalUpdate(() => player.Volume = oldValue);
                                    });
                            }

                        }
                        finally
                        {
                            // Cleared even when the send fails, so the next slider change can
                            // start a new debounce.
                            player.volumeChangeInProgress = false;
                        }
                    });
            }
        }
        
        /// <summary>
        /// Maps each adaptor event type to the matching Status one-to-one. Types not listed throw
        /// ArgumentException.
        /// </summary>
        internal Status Convert(MessagePlayerEventType type)
        {
            switch (type)
            {
                case MessagePlayerEventType.BUFFERING:
                    return Status.Buffering;
                case MessagePlayerEventType.CLOSED:
                    return Status.Closed;
                case MessagePlayerEventType.CREATED:
                    return Status.Created;
                case MessagePlayerEventType.DEVICE_READY:
                    return Status.DeviceReady;
                case MessagePlayerEventType.ERROR:
                    return Status.Error;
                case MessagePlayerEventType.PAUSED:
                    return Status.Paused;
                case MessagePlayerEventType.PLAYBACK_READY:
                    return Status.PlaybackReady;
                case MessagePlayerEventType.PLAYER_INITIALIZED:
                    return Status.PlayerInitialized;
                case MessagePlayerEventType.PLAYER_INITIALIZING:
                    return Status.PlayerInitializing;
                case MessagePlayerEventType.PLAYING:
                    return Status.Playing;
                case MessagePlayerEventType.STOPPED:
                    return Status.Stopped;
                case MessagePlayerEventType.UNKNOWN:
                    return Status.Unknown;
                default:
                    throw new ArgumentException("Unsupported message player event type" + type);
            }
        }

        /// <summary>
        /// Treats the value as milliseconds since the Unix epoch in UTC and returns local time. For
        /// example, 90000 gives the epoch plus one and a half minutes, shown in the machine's time
        /// zone.
        /// </summary>
        public static DateTime JavaTimeStampToDateTime(double javaTimeStamp)
        {
            DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dtDateTime = dtDateTime.AddMilliseconds(javaTimeStamp).ToLocalTime();
            return dtDateTime;
        }   
    }
}
