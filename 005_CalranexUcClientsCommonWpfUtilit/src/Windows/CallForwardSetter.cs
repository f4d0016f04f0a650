/*
 * Keeps one shared call-forward editor tied to the currently selected line and applies a user's
 * pending forward change to it. The constructor watches the voice function's state. While that
 * state is Started, the editor follows the conversation manager's selected line and then that
 * line's call-forward state, so each change of that state reaches
 * OnCallForwardStateNotifierValueChanged. A caller stores a Change in PendingChange and calls
 * ApplyChange, which disables forwarding, forwards at once, or drops the change when nothing
 * differs. Errors observed from the services client trigger a message box for call-forward
 * failures, and every error batch is re-raised as ErrorEvent.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows;

using log4net;

using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;

using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Windows
{
    public class CallForwardSetter
    {
        /// <summary>
        /// Holds the target state and number a user asked for. The two values are fixed at
        /// construction, and ApplyRequested is the only mutable part; ApplyChange sets it.
        /// </summary>
        public class Change
        {
            private CallForwardState state;
            public CallForwardState State { get { return state; } }
            private String number;
            public String Number { get { return number; } }
            private bool applyRequested;
            public bool ApplyRequested { get { return applyRequested; } set {applyRequested = value;} }
            public Change(CallForwardState state, String number)
            {
                this.state = state;
                this.number = number;
            }
        }

        /// <summary>
        /// Raised with the same collection-change arguments received from the services client's
        /// error observation, after any message box has been shown.
        /// </summary>
        public event EventHandler<NotifyCollectionChangedEventArgs> ErrorEvent;
        /// <summary>
        /// Raised by CheckConflict when a call-forward state update arrives and no change is
        /// pending, so listeners can refresh what they display.
        /// </summary>
        public event EventHandler CheckConflictEvent;
        /// <summary>
        /// Raised by SearchContactOrNumber with the stored search window as the sender.
        /// </summary>
        public event EventHandler SearchContactOrNumberEvent;

        private static readonly ILog log = LogManager.GetLogger(typeof(CallForwardSetter));
        private static CallForwardSetter instance;
        public static CallForwardSetter Instance
        {
            get
            {
                // The null check and construction happen under a lock on the type object, so
                // concurrent first calls build a single instance and the constructor's
                // registrations run once.
                lock (typeof(CallForwardSetter))
                {
                    if (instance == null)
                    {
                        instance = new CallForwardSetter();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Callers fill this before ApplyChange. It is cleared by DoApplyChange, and by ApplyChange
        /// either after disabling or when the change matches the current state.
        /// </summary>
        private CallForwardSetter.Change pendingChange;
        public CallForwardSetter.Change PendingChange { get { return pendingChange; } set { pendingChange = value; } }

        private Line line;
        public Line Line { get { return this.line; } set { this.line = value; } }

        private PropertyChangeNotifier loggedInNotifier;
        private PropertyChangeNotifier lineNotifier;
        private PropertyChangeNotifier callForwardStateNotifier;

        public event EventHandler CallForwardStateChangeEvent;

        /// <summary>
        /// Reachable only through Instance.
        /// </summary>
        private CallForwardSetter()
        {
            log.Debug("building new instance");
            if (ServicesClient.Instance.ConversationManager != null)
            {
                // ConversationManager may be null at this point; Line is filled early only when it
                // exists, and the logged-in handler sets it again.
                this.Line = ServicesClient.Instance.ConversationManager.GetSelectedOrFirstLine();
            }            
            this.loggedInNotifier = new PropertyChangeNotifier(
                ServicesClient.Instance.Functions.Voice,
                ServicesClientFunction.StateProperty);
            this.loggedInNotifier.ValueChanged += new EventHandler(this.OnLoggedInNotifierValueChanged);
            log.Debug("registered for loggedIn changes");
            // Called directly once so the current voice state takes effect without waiting for the
            // first change notification.
            this.OnLoggedInNotifierValueChanged(this.loggedInNotifier, EventArgs.Empty);
            ServicesClient.Instance.ObserveErrors(new NotifyCollectionChangedEventHandler(OnError));
        }

        private void OnLoggedInNotifierValueChanged(Object sender, EventArgs e)
        {
            if (ServicesClient.Instance.Functions.Voice.State == ServicesClientFunctionState.Started)
            {
                this.Line = ServicesClient.Instance.ConversationManager.GetSelectedOrFirstLine();
                // The selected line is tracked only while voice is Started; the else branch
                // detaches and disposes this notifier when voice leaves that state.
                this.lineNotifier = new PropertyChangeNotifier(
                    ServicesClient.Instance.ConversationManager,
                    ConversationManager.SelectedLineProperty);
                this.lineNotifier.ValueChanged += new EventHandler(this.OnLineNotifierValueChanged);
                // Called directly so a call-forward notifier is attached to the line selected
                // right now; the sender argument is not used by the handler.
                this.OnLineNotifierValueChanged(this.loggedInNotifier, EventArgs.Empty);
            }
            else
            {
                // With Line null, ApplyChange logs an error and returns until voice starts again.
                this.Line = null;
                if (this.lineNotifier != null)
                {
                    this.lineNotifier.ValueChanged -= new EventHandler(this.OnLineNotifierValueChanged);
                    this.lineNotifier.Dispose();
                }
            }
        }

        private void OnLineNotifierValueChanged(Object sender, EventArgs e)
        {
            this.Line = ServicesClient.Instance.ConversationManager.SelectedLine;
            if (this.Line != null)
            {
                log.Debug("selected has changed to " + this.Line);                
                // Each non-null selection attaches a notifier to that line's CallForward, routing
                // its state changes to OnCallForwardStateNotifierValueChanged.
                this.callForwardStateNotifier = new PropertyChangeNotifier(
                    this.Line.CallForward,
                    CallForward.StateProperty);
                this.callForwardStateNotifier.ValueChanged += new EventHandler(OnCallForwardStateNotifierValueChanged);
            }
            else
            {
                log.Warn("changed to a null Line !");
            }
        }

        private void OnError(Object sender, NotifyCollectionChangedEventArgs eventArgs)
        {
            try
            {
                // Only the call-forward update failures the line raises get a message box; every
                // error is still passed on through ErrorEvent below.
                foreach (Error currentError in eventArgs.NewItems)
                {
                    // Only these four error types get a user message; any other type is only
                    // forwarded.
                    if (currentError.Type == ErrorType.ForwardCallsToVoiceMailFailed ||
                        currentError.Type == ErrorType.ForwardCallsToNumberFailed ||
                        currentError.Type == ErrorType.ForwardCallsToContactFailed ||
                        currentError.Type == ErrorType.DisableCallForwardingFailed)
                    {
                        log.Error("error with call forward", currentError.Cause);
                        // an error occured on the server when setting the call forward
                        // show a specific message to the user
                        string errorTitle = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Options.Error.Title");
                        string errorMainText = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Options.Error.CallForward.NotSaved");
                        string errorBodyText = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Options.Error.UnidentifiedIssue");
                        // TryFindResource yields null for a missing key, so any of these texts may
                        // be null when passed to the message window.
                        PresenterBase.ShowDefaultMessageWindow(errorTitle, errorMainText, errorBodyText, null, false, null);
                    }
                }
            }
            catch (NullReferenceException e)
            {
                // An exception here ends the loop over the remaining errors, but the batch is
                // still forwarded below.
                log.Error("Unable to show error message: " + eventArgs.ToString(), e);
            }

            // This sits outside the try block, so subscribers are notified even when showing the
            // message failed.
            if (this.ErrorEvent != null)
            {
                log.Debug("Raise ErrorEvent event.");
                this.ErrorEvent(this, eventArgs);
            }
            else 
            {
                log.Warn("Cannot publish event for CallForwardSetter.OnError, no Handler set up to receive event");
            }
        }

        private void OnCallForwardStateNotifierValueChanged(Object sender, EventArgs eventArgs)
        {
            // Notifications can arrive after the line was cleared or replaced, so an update is
            // ignored when there is nothing to read.
            if (this.Line == null || this.Line.CallForward == null)
            {
                log.Error("Line or Line.CallForward is null, ignoring call forward state update");
                return;
            }
            log.Debug("selected line call forward state has changed to " + this.Line.CallForward.State);

            // The change is replayed only when the line reports Disabled and a pending change is
            // still marked as requested; every other update notifies listeners and checks for a
            // conflict.
            if (this.Line.CallForward.State == CallForwardState.Disabled &&
                this.PendingChange != null &&
                this.PendingChange.ApplyRequested)
            {
                log.Debug("do apply change as call forward is disabled");
                this.DoApplyChange();

            }
            else
            {
                if (CallForwardStateChangeEvent != null)
                {
                    CallForwardStateChangeEvent(this,EventArgs.Empty);
                }
                else
                {
                    log.Warn("Cannot publish event for CallForwardSetter.CallForwardStateChangeEvent, no Handler set up to receive event");
                }
          
                this.CheckConflict();
            }            
        }

        /// <summary>
        /// A conflict means a pending change with a non-empty number differs from the line in state
        /// or number, compared as plain strings. For example, pending ForwardToNumber "100" against
        /// a line forwarding to "200" is a conflict. A pending change with an empty number never
        /// conflicts.
        /// </summary>
        private void CheckConflict() {
            if (Instance.PendingChange != null)
            {
                if (!String.IsNullOrEmpty(Instance.PendingChange.Number) &&
                    ((Instance.PendingChange.State != Instance.Line.CallForward.State) ||
                        (Instance.PendingChange.Number != Instance.Line.CallForward.Number)))
                {
                    string conflictMessage = string.Format("conflict {0} != {1} or {2} != {3}",
                            Instance.PendingChange.State, Instance.Line.CallForward.State, Instance.PendingChange.Number, Instance.Line.CallForward.Number);
                    log.Debug(conflictMessage);
                    string conflictTitle = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Options.Conflict.Title");
                    string conflictMainText = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Options.Conflict.Alert");
                    string conflictBodyText = (string)Application.Current.TryFindResource("Calranex.Uc.Clients.Common.WpfUtilities.Options.Conflict.AcceptMsg");
                    // Only one conflict dialog exists at a time; a new one is built only when none
                    // exists or the previous one is no longer loaded.
                    if (this.conflictWindow == null || !this.conflictWindow.IsLoaded)
                    {
                        this.conflictWindow = new DefaultMessageWindow(AlertLevel.Warning, conflictTitle, conflictMainText, conflictBodyText, null, false);
                        PresenterBase.PlaceCentered(this.conflictWindow, Window.GetWindow(this.conflictWindow));
                        this.conflictWindow.ShowDialogTopmost();
                    }                        
                }                
            }
            else
            {
                // update call forward option page if opened when the change is made elsewhere
                // no pending change so no need to show the conflict window and error message 
                log.Debug("no pending change, do not show conflit window, refresh options window if is shown");
                if (this.CheckConflictEvent != null)
                {
                    log.Debug("Raise CheckConflictEvent event");
                    this.CheckConflictEvent(this, EventArgs.Empty);
                }
                else
                {
                    log.Warn("Cannot publish event for CallForwardSetter.CheckConflict, no Handler set up to receive event");
                }
            }
        }

        private void DoApplyChange()
        {
            if (this.PendingChange != null)
            {
                log.Debug("apply pending change");
                // The values are copied and PendingChange is cleared before the line call, so any
                // state update that arrives afterwards sees no pending change and does not replay
                // it.
                CallForwardState state = PendingChange.State;
                string number = PendingChange.Number;
                PendingChange = null;
                // Voicemail ignores the number. Any other state forwards to the number only when
                // one is given, so an empty number with a non-voicemail state does nothing.
                if (state == CallForwardState.ForwardToVoiceMail)
                {
                    log.Debug("setting call forward to voicemail");
                    this.Line.ForwardCallsToVoiceMail();
                }
                else if (!String.IsNullOrEmpty(number))
                {
                    log.Debug("setting call forward to number " + number + " [State = " + state + "]");
                    this.Line.ForwardCallsToNumber(number);
                }
            }
            else
            {
                log.Debug("no pending change to apply");
            }
        }

        public void ApplyChange()
        {
            if (this.Line == null)
            {
                log.Error("Line is null !!");
                return;
            }

            if (this.PendingChange != null)
            {
                this.PendingChange.ApplyRequested = true;

                // A change counts as new when the state differs or a non-empty number does not
                // match by phone-number comparison. For example, a line on ForwardToVoiceMail with
                // pending Disabled takes the disable path. The same state with an empty number is
                // dropped.
                if ((this.Line.CallForward.State != this.PendingChange.State) ||
                    (!String.IsNullOrEmpty(this.PendingChange.Number) && !this.PendingChange.Number.CompareWithPhoneNumber(this.Line.CallForward.Number)))
                {
                    // state has changed (or number)
                    if (this.PendingChange.State == CallForwardState.Disabled)
                    {
                        // disabling call forward
                        log.Debug("disable call forward if it is the pending change");
                        this.Line.DisableCallForwarding();
                        // Disabling needs no replay, so the pending change is dropped at once
                        // through the field.
                        this.pendingChange = null;
                    }
                    else
                    {
                        // voicemail or other number
                        // go head directly
                        log.Debug("call forward is set to Voicemail or other number, apply change now");
                        this.DoApplyChange();
                    }
                }
                else
                {
                    // state not changed
                    // it is possible that the current state is BUSY and the new state is also busy
                    log.Debug("call forward state is not changed.");
                    // Nothing differs from what the line already has, so the change is discarded
                    // without a server call.
                    this.PendingChange = null;
                }
            }
        }

        private Window contactSearchWindow;
        private DefaultMessageWindow conflictWindow;

        /// <summary>
        /// The first window passed in is stored, hooked for closing, and cast to
        /// IContactSearchWindow to subscribe the handler. A window that does not implement that
        /// interface throws an InvalidCastException here. Later calls ignore their window and
        /// handler until it closes, but each call still raises SearchContactOrNumberEvent.
        /// </summary>
        public void SearchContactOrNumber(Window w, EventHandler<ContactFoundEventArgs> handler)
        {
            if (this.contactSearchWindow == null)
            {
                log.Debug("building new contact search window");
                this.contactSearchWindow = w;
                this.contactSearchWindow.Closing += new System.ComponentModel.CancelEventHandler(this.OnContactSearchWindowClosing);
                ((IContactSearchWindow)this.contactSearchWindow).ContactFound += handler;
            }
            if (this.SearchContactOrNumberEvent != null)
            {
                log.Debug("Raise SearchContactOrNumberEvent");
                this.SearchContactOrNumberEvent(contactSearchWindow, EventArgs.Empty);
            }
            else
            {
                log.Warn("Cannot publish event for CallForwardSetter.SearchContactOrNumber, no Handler set up to receive event");
            }
        }

        private void OnContactSearchWindowClosing(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            log.Debug("contact search window is closing");
            // Clearing the field lets the next SearchContactOrNumber call register a fresh window
            // and handler.
            this.contactSearchWindow = null;
        }

        /// <summary>
        /// Does nothing when the singleton has not been built or no search window is open.
        /// </summary>
        public static void CloseContactSearchWindow()
        {
            if (instance != null && instance.contactSearchWindow != null)
            {
                instance.contactSearchWindow.Close();
            }
        }
    }
}
