using System;
using System.Windows;
using System.Windows.Input;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.RegistryUtils;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Commands
{
    /// <summary>
    /// The ParticipantCommands class has a number of commands defined on participant
    /// which are UI Element independent.
    /// </summary>
    public static class ParticipantCommands
    {
        #region Private Members

        /// <summary>
        /// One logger serves the whole static class, named after ParticipantCommands.
        /// </summary>
        private static readonly log4net.ILog log =
            log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// These RoutedUICommand instances are shared by every window and element. Their Text is
        /// what LogUserAction writes as the action name.
        /// </summary>
        private static RoutedUICommand _DialDefaultNumberCommand =
            new RoutedUICommand("Dial Participant's Default Number", "DialDefaultNumberCommand",
            typeof (ParticipantCommands));

        private static RoutedUICommand _ChangeDefaultNumberCommand =
            new RoutedUICommand("Change Participant's Default Number", "ChangeDefaultNumberCommand",
            typeof (ParticipantCommands));

        private static RoutedUICommand _StartIMCommand =
            new RoutedUICommand("Start IM", "StartIMCommand",
            typeof (ParticipantCommands));

        private static RoutedUICommand _ViewContactCardCommand =
            new RoutedUICommand("View Contact Card", "ViewContactCardCommand",
            typeof (ParticipantCommands));

        private static RoutedUICommand _JoinToConfCommand =
            new RoutedUICommand("Join Contact To Conference", "JoinToConfCommand",
            typeof (ParticipantCommands));

        private static RoutedUICommand _DropFromConfCommand =
            new RoutedUICommand("Drop Contact From Conference", "DropFromConfCommand",
            typeof (ParticipantCommands));

        #endregion

        #region Events

        #region Start Instant Message

        public static event EventHandler<StartInstantMessageEventArgs> StartInstantMessageEvent;
        private static void OnStartInstantMessage(StartInstantMessageEventArgs e)
        {
            // Copying the delegate first means a subscriber that detaches on another thread
            // between the null check and the call cannot leave a null to be invoked.
            EventHandler<StartInstantMessageEventArgs> handler = StartInstantMessageEvent;
            if (handler != null)
            {
                // The sender passed to subscribers is always this fixed string, never the UI
                // element that raised the command. Handlers that need the source must take it from
                // the event args.
                handler("ParticipantCommand", e);
            }
        }

        #endregion

        #region Start Place Call

        public static event EventHandler<StartPlaceCallEventArgs> StartPlaceCallEvent;
        private static void OnStartPlaceCall(StartPlaceCallEventArgs e)
        {
            // Copied for the same reason as the instant-message handler: the null check and the
            // call must see the same delegate.
            EventHandler<StartPlaceCallEventArgs> handler = StartPlaceCallEvent;
            if (handler != null)
            {
                // The sender here is the same fixed string.
                handler("ParticipantCommand", e);
            }
        }

        #endregion

        #region ViewContactCard Event

        public static event EventHandler<ViewContactCardEventArgs> ViewContactCardEvent;
        private static void OnViewContactCard(ViewContactCardEventArgs e)
        {
            // Copied for the same reason as the other event raisers.
            EventHandler<ViewContactCardEventArgs> handler = ViewContactCardEvent;
            if (handler != null)
            {
                // Subscribers receive the fixed string as sender. The originating window travels
                // inside ViewContactCardEventArgs instead.
                handler("ParticipantCommand", e);
            }
        }

        #endregion

        #endregion

        #region Public Commands

        /// <summary>
        /// The bindings, input gestures and handlers are all keyed on this single instance, so
        /// callers must use the property rather than create their own command.
        /// </summary>
        public static RoutedUICommand DialDefaultNumberCommand
        {
            get { return _DialDefaultNumberCommand; }
        }

        public static RoutedUICommand ChangeDefaultNumberCommand
        {
            get { return _ChangeDefaultNumberCommand; }
        }

        public static RoutedUICommand StartIMCommand
        {
            get { return _StartIMCommand; }
        }

        public static RoutedUICommand ViewContactCardCommand
        {
            get { return _ViewContactCardCommand; }
        }

        public static RoutedUICommand JoinToConfCommand
        {
            get { return _JoinToConfCommand; }
        }

        public static RoutedUICommand DropFromConfCommand
        {
            get { return _DropFromConfCommand; }
        }

        /// <summary>
        /// Each call reads its gesture text from a resource key. The order has no effect because
        /// each call touches a different command.
        /// </summary>
        private static void BindAllKeyGesturesToTheirRespectiveCommands()
        {
            BindDialDefaultNumberKeyGestureToCommandFromResource();
            BindStartIMKeyGestureToCommandFromResource();
            BindViewContactCardKeyGestureToCommandFromResource();
            BindJoinToConfKeyGestureToCommandFromResource();
            BindDropFromConfKeyGestureToCommandFromResource();
        }

        #endregion

        #region Static Constructor

        /// <summary>
        /// Runs once, before first use of any member of this class, so the five default key
        /// gestures are attached before any window binds a command. ChangeDefaultNumberCommand is
        /// not in that list and gets a gesture only when one of its Bind...KeyGesture methods is
        /// called.
        /// </summary>
        static ParticipantCommands()
        {
            // Once this is constructed, bind all of the defined
            // KeyBinding KeyGestures to associated commands.
            BindAllKeyGesturesToTheirRespectiveCommands();
        }

        #endregion

        #region Command Handlers

        #region DialDefaultNumberCommand

        #region Public Command Utility Functions

        /// <summary>
        /// Binds this command to the specified Window with the CommandParameter left as null
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        public static void BindDialDefaultNumberCommandToWindow(Window window)
        {
            // Binds with the default handlers only. Key gestures fire with a null parameter, and
            // every capability check then returns false for null.
            CommandsBase.BindCommandToWindow(window,
                DialDefaultNumberCommand,
                OnExecutedDialDefaultNumber,
                OnCanExecuteDialDefaultNumber);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows the key gestures specified in the
        /// command to be constructed with the set CommandParameter
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        public static void BindDialDefaultNumberCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            // First, bind command to specified window
            CommandsBase.BindCommandToWindow(window,
                DialDefaultNumberCommand,
                OnExecutedDialDefaultNumber,
                OnCanExecuteDialDefaultNumber);

            // Finally, To use the keyboard shortcuts with this command you need to provide a CommandParameter whether its
            // the actual element to work with, the ViewModel or what not so if the user does implement keyboard shortucts this works
            // accordingly to the command set. NOTE: the CommandParameter MUST be provided here otherwise a runtime exception will
            // be raised.
            CommandsBase.AssignCommandParameterToInputBindings(window, DialDefaultNumberCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed and command canexecute handlers to be provided
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindDialDefaultNumberCommandToWindow(Window window,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            // Custom handlers replace the defaults entirely. The capability check and the
            // user-action log run only if the caller's handlers do them.
            CommandsBase.BindCommandToWindow(window,
                DialDefaultNumberCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed and command canexecute handlers to be provided and also
        /// allows a CommandParameter to be passed to be incorporated with the keyboard shortcuts for this command.
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindDialDefaultNumberCommandToWindow(Window window,
            object keyGestureCommandParameter,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window,
                DialDefaultNumberCommand,
                theExecutedHandler,
                theCanExecuteHandler);
            // The parameter is assigned after the binding exists, so the window's input bindings
            // for this command pick it up.
            CommandsBase.AssignCommandParameterToInputBindings(window,
                DialDefaultNumberCommand,
                keyGestureCommandParameter);
        }

        /// <summary>
        /// Assigns this command to the defined window with default functionality
        /// </summary>
        /// <param name="uiElement">UIElement that this command handler is to be associated with</param>
        public static void BindDialDefaultNumberCommandToUIElement(UIElement uiElement)
        {
            // The command is handled only when it is routed through this element or its
            // descendants.
            CommandsBase.BindCommandToUIElement(uiElement,
                DialDefaultNumberCommand,
                OnExecutedDialDefaultNumber,
                OnCanExecuteDialDefaultNumber);
        }

        /// <summary>
        /// Assigns this command to the defined window and opens a method for using custom can execute and custom executed handlers
        /// to be used rather than the default.
        /// </summary>
        /// <param name="uiElement">UIElement that this command handler is to be associated with</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom ExecutedRoutedEventHandler used in checking if this command can execute</param>
        public static void BindDialDefaultNumberCommandToUIElement(UIElement uiElement,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement,
                DialDefaultNumberCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds the default key gesture to open a method up to bind,
        /// gets the input gesture text from the resource dictionary
        /// </summary>
        public static void BindDialDefaultNumberKeyGestureToCommandFromResource()
        {
            // The key string names an entry in the resource dictionary, not the gesture itself.
            CommandsBase.BindKeyGestureToCommandFromResource(DialDefaultNumberCommand,
                "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.PlaceCall");
        }

        public static void BindDialDefaultNumberKeyGestureToCommandFromResource(string theResourceKey)
        {
            // The caller's key replaces the default PlaceCall key.
            CommandsBase.BindKeyGestureToCommandFromResource(DialDefaultNumberCommand,
                theResourceKey);
        }

        public static void BindDialDefaultNumberKeyGestureToCommandFromString(string theInputGestureString)
        {
            // Takes gesture text directly and skips the resource lookup.
            CommandsBase.BindKeyGestureToCommandFromString(DialDefaultNumberCommand,
                theInputGestureString);
        }

        #endregion

        /// <summary>
        /// Returns true if the participant has the dial capability
        /// </summary>
        /// <param name="theParticipantCommandParam">Command Parameter</param>
        /// <returns></returns>
        public static bool CheckDialDefaultNumberCapability(ParticipantCommandParameter theParticipantCommandParam)
        {
            // The result stays false for a null parameter or a null participant. Otherwise the
            // Dial flag on the participant's capabilities decides.
            var canExecute = false;

            if (theParticipantCommandParam != null)
            {
                Participant theCurrentParticipant = theParticipantCommandParam.CurrentParticipant;

                if (theCurrentParticipant != null)
                {
                    canExecute = theCurrentParticipant.Capabilities.Dial;
                }
            }

            return canExecute;
        }

        #region Private Event Handlers

        /// <summary>
        /// Can Execute Dial Default Number: 
        /// If participant has the dial capability
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">CanExecuteRoutedEventArgs</param>
        private static void OnCanExecuteDialDefaultNumber(object sender, CanExecuteRoutedEventArgs e)
        {
            // The "as" cast yields null for any other parameter type, so the command is disabled
            // instead of throwing.
            var commandParam = e.Parameter as ParticipantCommandParameter;
            
            e.CanExecute = CheckDialDefaultNumberCapability(commandParam);
            // Marking the event handled stops CanExecute from routing further up the tree to
            // ancestor bindings.
            e.Handled = true;
        }

        /// <summary>
        /// Dial Default Number Method : If call with edit is enabled and the participant has a contact,
        /// the place call event is raised with the participant's media type,
        /// otherwise the participant is dialed directly
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">ExecutedRoutedEventArgs</param>
        private static void OnExecutedDialDefaultNumber(object sender, ExecutedRoutedEventArgs e)
        {
            // Logging runs before the capability check, so even an invocation that ends up doing
            // nothing is recorded. LogUserAction casts directly, so the parameter must be a
            // ParticipantCommandParameter or null.
            LogUserAction(e);

            var commandParam = e.Parameter as ParticipantCommandParameter;

            // The check is repeated here because Executed can arrive without a fresh CanExecute,
            // for example from a key gesture. It also guarantees commandParam is not null below.
            if (CheckDialDefaultNumberCapability(commandParam))
            {
                try
                {
                    var currentPar = commandParam.CurrentParticipant;

                    StartPlaceCallEventArgs eArgs = null;

                    if (currentPar != null)
                    {
                        // Only in call-with-edit mode does the host get a chance to act before
                        // dialing. Otherwise, or when there is no contact, the participant is
                        // dialed at once.
                        if (RegistryLookupUtils.IsEnabledCallwithEdit)
                        {
                            if (currentPar.Contact != null)
                            {
                                // Every media entry is visited, so the last Audio or Video entry
                                // wins. With both present in the order Audio then Video, the event
                                // carries Video.
                                foreach (var participantMedia in commandParam.CurrentParticipant.Media)
                                {
                                    if (participantMedia.Type == MediaType.Voice)
                                    {
                                        // eArgs stays null when no media entry is Audio or Video,
                                        // and that null is what gets passed to OnStartPlaceCall.
                                        eArgs = new StartPlaceCallEventArgs(currentPar, MediaType.Voice);
                                    }
                                    else if (participantMedia.Type ==  MediaType.Video)
                                    {
                                        eArgs = new StartPlaceCallEventArgs(currentPar, MediaType.Video);
                                    }
                                }

                                log.Info("Raising the Participant PlaceCall Event");
                                // No call is placed here. Dialing is left to the
                                // StartPlaceCallEvent subscribers.
                                OnStartPlaceCall(eArgs);
                            }
                            else
                            {
                                currentPar.Dial();
                            }
                        }
                        else
                        {
                            currentPar.Dial();
                        }
                    }
                }
                catch (ConversationMediaTypeException participantConversationException)
                {
                    log.Debug("Invalid Conversation Media Type", participantConversationException);
                }
                catch (ConferenceException participantDialException)
                {
                    log.Debug("Unable to Dial in Participant", participantDialException);
                }
            }
        }

        #endregion

        #endregion

        #region ChangeDefaultNumberCommand

        #region Public Command Utility Functions

        /// <summary>
        /// Binds this command to the specified Window with the CommandParameter left as null
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        public static void BindChangeDefaultNumberCommandToWindow(Window window)
        {
            // Binds with the default handlers. This command expects a
            // ParticipantChangeNumberCommandParameter, so a ParticipantCommandParameter leaves it
            // disabled.
            CommandsBase.BindCommandToWindow(window,
                ChangeDefaultNumberCommand,
                OnExecutedChangeDefaultNumber,
                OnCanExecuteChangeDefaultNumber);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows the key gestures specified in the
        /// command to be constructed with the set CommandParameter
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        public static void BindChangeDefaultNumberCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            // First, bind command to specified window
            CommandsBase.BindCommandToWindow(window,
                ChangeDefaultNumberCommand,
                OnExecutedChangeDefaultNumber,
                OnCanExecuteChangeDefaultNumber);

            // Finally, To use the keyboard shortcuts with this command you need to provide a CommandParameter whether its
            // the actual element to work with, the ViewModel or what not so if the user does implement keyboard shortucts this works
            // accordingly to the command set. NOTE: the CommandParameter MUST be provided here otherwise a runtime exception will
            // be raised.
            CommandsBase.AssignCommandParameterToInputBindings(window, ChangeDefaultNumberCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed and command canexecute handlers to be provided
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindChangeDefaultNumberCommandToWindow(Window window,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window,
                ChangeDefaultNumberCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed and command canexecute handlers to be provided and also
        /// allows a CommandParameter to be passed to be incorporated with the keyboard shortcuts for this command.
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindChangeDefaultNumberCommandToWindow(Window window,
            object keyGestureCommandParameter,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window,
                ChangeDefaultNumberCommand,
                theExecutedHandler,
                theCanExecuteHandler);
            // The key-gesture parameter has to be a ParticipantChangeNumberCommandParameter for
            // the default handlers to enable this command.
            CommandsBase.AssignCommandParameterToInputBindings(window,
                ChangeDefaultNumberCommand,
                keyGestureCommandParameter);
        }

        /// <summary>
        /// Assigns this command to the defined window with default functionality
        /// </summary>
        /// <param name="uiElement">UIElement that this command handler is to be associated with</param>
        public static void BindChangeDefaultNumberCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement,
                ChangeDefaultNumberCommand,
                OnExecutedChangeDefaultNumber,
                OnCanExecuteChangeDefaultNumber);
        }

        /// <summary>
        /// Assigns this command to the defined window and opens a method for using custom can execute and custom executed handlers
        /// to be used rather than the default.
        /// </summary>
        /// <param name="uiElement">UIElement that this command handler is to be associated with</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom ExecutedRoutedEventHandler used in checking if this command can execute</param>
        public static void BindChangeDefaultNumberCommandToUIElement(UIElement uiElement,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement,
                ChangeDefaultNumberCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds the default key gesture to open a method up to bind,
        /// gets the input gesture text from the resource dictionary
        /// </summary>
        public static void BindChangeDefaultNumberKeyGestureToCommandFromResource()
        {
            // This one uses a resource key constant from InputGestureText rather than a literal
            // string.
            CommandsBase.BindKeyGestureToCommandFromResource(ChangeDefaultNumberCommand, InputGestureText.ChangeDefualtNumber);
        }

        public static void BindChangeDefaultNumberKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ChangeDefaultNumberCommand, theResourceKey);
        }

        public static void BindChangeDefaultNumberKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ChangeDefaultNumberCommand, theInputGestureString);
        }

        #endregion

        /// <summary>
        /// Returns true if the participant has a contact and the selected phone option has a dial string
        /// </summary>
        /// <param name="theParticipantChangeNumberCommandParam">Command Parameter</param>
        /// <returns></returns>
        public static bool CheckChangeDefaultNumberCapability(ParticipantChangeNumberCommandParameter theParticipantChangeNumberCommandParam)
        {
            // The command is enabled only when the participant has a Contact and the selected
            // phone option carries a non-empty dial string. An empty string counts the same as
            // null.
            var canChange = false;

            if (theParticipantChangeNumberCommandParam != null)
            {
                Participant theCurrentParticipant = theParticipantChangeNumberCommandParam.CurrentParticipant;


                if (theCurrentParticipant != null)
                {

                    var conversation = theCurrentParticipant.Contact;
                    if (conversation != null)
                    {
                        if (!string.IsNullOrEmpty(theParticipantChangeNumberCommandParam.CurrentPhoneOption.theDialString))
                        {
                            canChange = true;
                        }
                    }
                }
            }

            return canChange;
        }

        #region Private Event Handlers

        private static void OnCanExecuteChangeDefaultNumber(object sender, CanExecuteRoutedEventArgs e)
        {
            // Any other parameter type becomes null here and disables the command.
            var commandParam = e.Parameter as ParticipantChangeNumberCommandParameter;

            e.CanExecute = CheckChangeDefaultNumberCapability(commandParam);
            e.Handled = true;
        }

        private static void OnExecutedChangeDefaultNumber(object sender, ExecutedRoutedEventArgs e)
        {
            // Uses LogUserAction2, because LogUserAction would cast this parameter type to
            // ParticipantCommandParameter.
            LogUserAction2(e);

            var commandParam = e.Parameter as ParticipantChangeNumberCommandParameter;

            // Rechecked because Executed may arrive without a current CanExecute.
            if (CheckChangeDefaultNumberCapability(commandParam))
            {
                Participant theCurrentParticipant = commandParam.CurrentParticipant;

                if (theCurrentParticipant != null)
                {
                    var conversation = theCurrentParticipant.Contact;

                    if (conversation != null)
                    {
                        // Sets the participant's voice address to the chosen dial string. No call
                        // is placed here.
                        theCurrentParticipant.SetVoiceMediaAddress(commandParam.CurrentPhoneOption.theDialString);
                    }
                }
            }
        }

        #endregion

        #endregion

        #region StartIMCommand

        #region Public Command Utility Functions

        /// <summary>
        /// Binds this command to the specified Window with the CommandParameter left as null
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        public static void BindStartIMCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window,
                StartIMCommand,
                OnExecutedStartIM,
                OnCanExecuteStartIM);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows the key gestures specified in the
        /// command to be constructed with the set CommandParameter
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        public static void BindStartIMCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            // First, bind command to specified window
            CommandsBase.BindCommandToWindow(window,
                StartIMCommand,
                OnExecutedStartIM,
                OnCanExecuteStartIM);

            // Finally, To use the keyboard shortcuts with this command you need to provide a CommandParameter whether its
            // the actual element to work with, the ViewModel or what not so if the user does implement keyboard shortucts this works
            // accordingly to the command set. NOTE: the CommandParameter MUST be provided here otherwise a runtime exception will
            // be raised.
            CommandsBase.AssignCommandParameterToInputBindings(window, StartIMCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed
        /// and command canexecute handlers to be provided
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindStartIMCommandToWindow(Window window,
            ExecutedRoutedEventHandler theExecutedHandler,
            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window,
                StartIMCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed and
        /// command canexecute handlers to be provided and also allows a CommandParameter to
        /// be passed to be incorporated with the keyboard shortcuts for this command.
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindStartIMCommandToWindow(Window window, object keyGestureCommandParameter,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window,
                StartIMCommand,
                theExecutedHandler,
                theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window,
                StartIMCommand,
                keyGestureCommandParameter);
        }

        /// <summary>
        /// Assigns this command to the defined window with default functionality
        /// </summary>
        /// <param name="uiElement">UIElement that this command must be bound to</param>
        public static void BindStartIMCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement,
                StartIMCommand,
                OnExecutedStartIM,
                OnCanExecuteStartIM);
        }

        /// <summary>
        /// Assigns this command to the defined window and allows custom can execute and custom executed handlers to be specified
        /// </summary>
        /// <param name="uiElement">UIElement that this command must be bound to</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindStartIMCommandToUIElement(UIElement uiElement,
            ExecutedRoutedEventHandler theExecutedHandler,
            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement,
                StartIMCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds the default key gesture to open a method up to bind,
        /// gets the input gesture text from the resource dictionary
        /// </summary>
        public static void BindStartIMKeyGestureToCommandFromResource()
        {
            CommandsBase.BindKeyGestureToCommandFromResource(StartIMCommand,
                "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.SendIM");
        }

        public static void BindStartIMKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(StartIMCommand,
                theResourceKey);
        }

        public static void BindStartIMKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(StartIMCommand,
                theInputGestureString);
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// IM needs a Contact, the InstantMessaging capability on that contact and a non-empty Uri.
        /// Any one of them missing disables the command.
        /// </summary>
        public static bool CheckStartIMCapability(ParticipantCommandParameter theParticipantCommandParam)
        {
            bool canExecute = false;

            if (theParticipantCommandParam != null)
            {
                Participant theCurrentParticipant = theParticipantCommandParam.CurrentParticipant;

                if (theCurrentParticipant != null)
                {
                    // now call StartIM if the participant provides with a valid contact
                    if ((theCurrentParticipant.Contact != null) &&
                        theCurrentParticipant.Contact.Capabilities.InstantMessaging &&
                        !string.IsNullOrEmpty(theCurrentParticipant.Contact.Uri))
                    {
                        canExecute = true;
                    }
                }
            }

            return canExecute;
        }

        private static void OnCanExecuteStartIM(object sender, CanExecuteRoutedEventArgs e)
        {
            var cmdParam = e.Parameter as ParticipantCommandParameter;

            e.CanExecute = CheckStartIMCapability(cmdParam);
            e.Handled = true;
        }

        private static void OnExecutedStartIM(object sender, ExecutedRoutedEventArgs e)
        {
            // Logging comes before the check, so invocations that start no IM are still recorded.
            LogUserAction(e);

            var cmdParam = e.Parameter as ParticipantCommandParameter;

            // Rechecked on execute, which also guarantees cmdParam is not null afterwards.
            if (CheckStartIMCapability(cmdParam))
            {
                // The event args carry an array, so a single contact is wrapped in a one-element
                // list.
                var contactList = new System.Collections.Generic.List<Contact>();

                if (contactList == null)
                {
                    return;
                }

                Participant theCurrentParticipant = cmdParam.CurrentParticipant;

                if (theCurrentParticipant != null)
                {
                    // now call StartIM if the participant provides with a valid contact
                    if ((theCurrentParticipant.Contact != null) &&
                        !string.IsNullOrEmpty(theCurrentParticipant.Contact.Uri))
                    {
                            // Exactly one contact is ever added: the current participant's.
                            contactList.Add(theCurrentParticipant.Contact);

                        // now call OnStartIM
                        var eArgs = new StartInstantMessageEventArgs(contactList.ToArray(),
                            string.Empty, cmdParam.CommandUserData);

                        if (eArgs != null)
                        {
                            log.Info("Raising the Participant StartInstantMessage Event");
                            // Nothing is opened here. Starting the conversation is left to the
                            // StartInstantMessageEvent subscribers.
                            OnStartInstantMessage(eArgs);
                        }
                        else
                        {
                            log.Error("Unable to execute Participant StartInstantMessage callback");
                        }
                    }
                    else
                    {
                        log.Debug("Unable to start IM: Participant specified is NULL or does not have a sipURI");
                    }
                }
            }
        }

        #endregion

        #endregion

        #region ViewContactCardCommand

        #region Public Command Utility Functions

        /// <summary>
        /// Binds this command to the specified Window with the CommandParameter left as null
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        public static void BindViewContactCardCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window,
                ViewContactCardCommand,
                OnExecutedViewContactCard,
                OnCanExecuteViewContactCard);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows the key gestures specified in the
        /// command to be constructed with the set CommandParameter
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        public static void BindViewContactCardCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            // First, bind command to specified window
            CommandsBase.BindCommandToWindow(window,
                ViewContactCardCommand,
                OnExecutedViewContactCard,
                OnCanExecuteViewContactCard);

            // Finally, To use the keyboard shortcuts with this command you need to provide a CommandParameter whether its
            // the actual element to work with, the ViewModel or what not so if the user does implement keyboard shortucts this works
            // accordingly to the command set. NOTE: the CommandParameter MUST be provided here otherwise a runtime exception will
            // be raised.
            CommandsBase.AssignCommandParameterToInputBindings(window, ViewContactCardCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed and command canexecute handlers to be provided
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindViewContactCardCommandToWindow(Window window,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window,
                ViewContactCardCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed and command canexecute handlers to be provided and also
        /// allows a CommandParameter to be passed to be incorporated with the keyboard shortcuts for this command.
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindViewContactCardCommandToWindow(Window window,
            object keyGestureCommandParameter,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window,
                ViewContactCardCommand,
                theExecutedHandler,
                theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window,
                ViewContactCardCommand,
                keyGestureCommandParameter);
        }

        /// <summary>
        /// Assigns this command to the defined window with default functionality
        /// </summary>
        /// <param name="uiElement">UIElement that this command must be bound to</param>
        public static void BindViewContactCardCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement,
                ViewContactCardCommand,
                OnExecutedViewContactCard,
                OnCanExecuteViewContactCard);
        }

        /// <summary>
        /// Assigns this command to the defined window and allows custom can execute and custom executed handlers to be specified
        /// </summary>
        /// <param name="uiElement">UIElement that this command must be bound to</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindViewContactCardCommandToUIElement(UIElement uiElement,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement,
                ViewContactCardCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds the default key gesture to open a method up to bind,
        /// gets the input gesture text from the resource dictionary
        /// </summary>
        public static void BindViewContactCardKeyGestureToCommandFromResource()
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ViewContactCardCommand,
                "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.ViewContactCard");
        }

        public static void BindViewContactCardKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ViewContactCardCommand,
                theResourceKey);
        }

        public static void BindViewContactCardKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ViewContactCardCommand,
                theInputGestureString);
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Returns true if the command should be executable in the given context.
        /// </summary>
        /// <param name="theParticipantCommandParam">Command Parameter</param>
        /// <returns></returns>
        public static bool CheckViewContactCardCapability(ParticipantCommandParameter theParticipantCommandParam)
        {
            // The only requirement is a Contact on the participant. No capability flag is
            // consulted.
            var canExecute = false;

            if (theParticipantCommandParam != null)
            {
                Participant theCurrentParticipant = theParticipantCommandParam.CurrentParticipant;

                if (theCurrentParticipant != null)
                {
                    if ((theCurrentParticipant.Contact != null))
                    {
                        canExecute = true;
                    }
                }
            }

            return canExecute;
        }

        private static void OnCanExecuteViewContactCard(object sender, CanExecuteRoutedEventArgs e)
        {
            var cmdParam = e.Parameter as ParticipantCommandParameter;

            e.CanExecute = CheckViewContactCardCapability(cmdParam);
            e.Handled = true;
        }

        private static void OnExecutedViewContactCard(object sender, ExecutedRoutedEventArgs e)
        {
            // The action is logged before the check, so even an invocation that shows no card is
            // recorded.
            LogUserAction(e);

            var cmdParam = e.Parameter as ParticipantCommandParameter;

            if (CheckViewContactCardCapability(cmdParam))
            {
                Participant theCurrentParticipant = cmdParam.CurrentParticipant;

                if (theCurrentParticipant != null)
                {
                    if ((theCurrentParticipant.Contact != null))
                    {
                        // The sender is passed as a Window only when the binding is on a Window.
                        // For a UIElement binding, the Window argument is null.
                        var eArgs = new ViewContactCardEventArgs(theCurrentParticipant.Contact, 
                            cmdParam.CommandUserData, sender as Window);

                        if (eArgs != null)
                        {
                            log.Info("Raising the Participant ViewContactCard Event");
                            // The card is not shown here. Subscribers to ViewContactCardEvent
                            // display it.
                            OnViewContactCard(eArgs);
                        }
                        else
                        {
                            log.Error("Unable to execute Participant ViewContactCard callback");
                        }
                    }
                }
            }
        }

        #endregion

        #endregion

        #region JoinToConfCommand

        #region Public Command Utility Functions

        /// <summary>
        /// Binds this command to the specified Window with the CommandParameter left as null
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        public static void BindJoinToConfCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window,
                JoinToConfCommand,
                OnExecutedJoinToConference,
                OnCanExecuteJoinToConference);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows the key gestures specified in the
        /// command to be constructed with the set CommandParameter
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        public static void BindJoinToConfCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            // First, bind command to specified window
            CommandsBase.BindCommandToWindow(window,
                JoinToConfCommand,
                OnExecutedJoinToConference,
                OnCanExecuteJoinToConference);

            // Finally, To use the keyboard shortcuts with this command you need to provide a CommandParameter whether its
            // the actual element to work with, the ViewModel or what not so if the user does implement keyboard shortucts this works
            // accordingly to the command set. NOTE: the CommandParameter MUST be provided here otherwise a runtime exception will
            // be raised.
            CommandsBase.AssignCommandParameterToInputBindings(window, JoinToConfCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed and command canexecute handlers to be provided
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindJoinToConfCommandToWindow(Window window, ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window,
                JoinToConfCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed and command canexecute handlers to be provided and also
        /// allows a CommandParameter to be passed to be incorporated with the keyboard shortcuts for this command.
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindJoinToConfCommandToWindow(Window window, object keyGestureCommandParameter, ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window,
                JoinToConfCommand,
                theExecutedHandler,
                theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window,
                JoinToConfCommand,
                keyGestureCommandParameter);
        }

        /// <summary>
        /// Assigns this command to the defined window with default functionality
        /// </summary>
        /// <param name="uiElement">UIElement that this command must be bound to</param>
        public static void BindJoinToConfCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement,
                JoinToConfCommand,
                OnExecutedJoinToConference,
                OnCanExecuteJoinToConference);
        }

        /// <summary>
        /// Assigns this command to the defined window and allows custom can execute and custom executed handlers to be specified
        /// </summary>
        /// <param name="uiElement">UIElement that this command must be bound to</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindJoinToConfCommandToUIElement(UIElement uiElement, ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement,
                JoinToConfCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds the default key gesture to open a method up to bind,
        /// gets the input gesture text from the resource dictionary
        /// </summary>
        public static void BindJoinToConfKeyGestureToCommandFromResource()
        {
            CommandsBase.BindKeyGestureToCommandFromResource(JoinToConfCommand,
                "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.JoinToConf");
        }

        public static void BindJoinToConfKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(JoinToConfCommand,
                theResourceKey);
        }

        public static void BindJoinToConfKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(JoinToConfCommand,
                theInputGestureString);
        }

        #endregion

        /// <summary>
        /// Returns true if the command should be executable in the given context.
        /// </summary>
        /// <param name="theParticipantCommandParam">Command Parameter</param>
        /// <returns></returns>
        public static bool CheckJoinToConferenceCapability(ParticipantCommandParameter theParticipantCommandParam)
        {
            // The MergeToConference capability flag alone decides.
            bool canExecute = false;

            if (theParticipantCommandParam != null)
            {
                Participant theCurrentParticipant = theParticipantCommandParam.CurrentParticipant;

                if (theCurrentParticipant != null)
                {
                    canExecute = theCurrentParticipant.Capabilities.MergeToConference;
                }
            }

            return canExecute;
        }

        #region Private Event Handlers

        private static void OnCanExecuteJoinToConference(object sender, CanExecuteRoutedEventArgs e)
        {
            var cmdParam = e.Parameter as ParticipantCommandParameter;

            e.CanExecute = CheckJoinToConferenceCapability(cmdParam);
            e.Handled = true;
        }

        private static void OnExecutedJoinToConference(object sender, ExecutedRoutedEventArgs e)
        {
            // The action is logged before the capability check, as in the other commands.
            LogUserAction(e);

            var cmdParam = e.Parameter as ParticipantCommandParameter;

            // Rechecked on execute, which also guarantees cmdParam is not null afterwards.
            if (CheckJoinToConferenceCapability(cmdParam))
            {
                try
                {
                    var currentPar = cmdParam.CurrentParticipant;

                    if (currentPar != null)
                    {
                        // The merge is carried out directly here, with no event raised for the
                        // host.
                        currentPar.MergeToConference();
                    }
                }
                catch (ConversationMediaTypeException participantConversationException)
                {
                    log.Debug("Invalid Conversation Media Type", participantConversationException);
                }
                catch (ConferenceException participantJoinException)
                {
                    log.Debug("Unable to Join Participant to Conference", participantJoinException);
                }
            }
        }

        #endregion

        #endregion

        #region DropFromConfCommand

        #region Public Command Utility Functions

        /// <summary>
        /// Binds this command to the specified Window with the CommandParameter left as null
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        public static void BindDropFromConfCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window,
                DropFromConfCommand,
                OnExecutedDropFromConference,
                OnCanExecuteDropFromConference);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows the key gestures specified in the
        /// command to be constructed with the set CommandParameter
        /// </summary>
        /// <param name="window">Window to bind this command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        public static void BindDropFromConfCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            // First, bind command to specified window
            CommandsBase.BindCommandToWindow(window,
                DropFromConfCommand,
                OnExecutedDropFromConference,
                OnCanExecuteDropFromConference);

            // Finally, To use the keyboard shortcuts with this command you need to provide a CommandParameter whether its
            // the actual element to work with, the ViewModel or what not so if the user does implement keyboard shortucts this works
            // accordingly to the command set. NOTE: the CommandParameter MUST be provided here otherwise a runtime exception will
            // be raised.
            CommandsBase.AssignCommandParameterToInputBindings(window, DropFromConfCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed and command canexecute handlers to be provided
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindDropFromConfCommandToWindow(Window window,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window,
                DropFromConfCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds this command to the specified Window and allows custom command executed and command canexecute handlers to be provided and also
        /// allows a CommandParameter to be passed to be incorporated with the keyboard shortcuts for this command.
        /// </summary>
        /// <param name="window">Window to bind the command to</param>
        /// <param name="keyGestureCommandParameter">CommandParameter to be used with Key Gestures</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindDropFromConfCommandToWindow(Window window, object keyGestureCommandParameter,
            ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window,
                DropFromConfCommand,
                theExecutedHandler,
                theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window,
                DropFromConfCommand,
                keyGestureCommandParameter);
        }

        /// <summary>
        /// Assigns this command to the defined window with default functionality
        /// </summary>
        /// <param name="uiElement">UIElement that this command must be bound to</param>
        public static void BindDropFromConfCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement,
                DropFromConfCommand,
                OnExecutedDropFromConference,
                OnCanExecuteDropFromConference);
        }

        /// <summary>
        /// Assigns this command to the defined window and allows custom can execute and custom executed handlers to be specified
        /// </summary>
        /// <param name="uiElement">UIElement that this command must be bound to</param>
        /// <param name="theExecutedHandler">Custom ExecutedRoutedEventHandler used in executing this command</param>
        /// <param name="theCanExecuteHandler">Custom CanExecuteRoutedEventHandler used in checking if this command can execute</param>
        public static void BindDropFromConfCommandToUIElement(UIElement uiElement, ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement,
                DropFromConfCommand,
                theExecutedHandler,
                theCanExecuteHandler);
        }

        /// <summary>
        /// Binds the default key gesture to open a method up to bind,
        /// gets the input gesture text from the resource dictionary
        /// </summary>
        public static void BindDropFromConfKeyGestureToCommandFromResource()
        {
            CommandsBase.BindKeyGestureToCommandFromResource(DropFromConfCommand,
                "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.RemoveFromConf");
        }

        public static void BindDropFromConfKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(DropFromConfCommand,
                theResourceKey);
        }

        public static void BindDropFromConfKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(DropFromConfCommand,
                theInputGestureString);
        }

        #endregion

        /// <summary>
        /// Returns true if the command should be executable in the given context.
        /// </summary>
        /// <param name="theParticipantCommandParam">Command Parameter</param>
        /// <returns></returns>
        public static bool CheckDropFromConferenceCapability(ParticipantCommandParameter theParticipantCommandParam)
        {
            bool canExecute = false;

            if (theParticipantCommandParam != null)
            {
                Participant theCurrentParticipant = theParticipantCommandParam.CurrentParticipant;

                if (theCurrentParticipant != null)
                {
                    // The Remove capability flag alone decides.
                    canExecute = theCurrentParticipant.Capabilities.Remove;
                }
            }

            return canExecute;
        }

        #region Private Event Handlers

        private static void OnCanExecuteDropFromConference(object sender, CanExecuteRoutedEventArgs e)
        {
            var cmdParam = e.Parameter as ParticipantCommandParameter;

            e.CanExecute = CheckDropFromConferenceCapability(cmdParam);
            e.Handled = true;
        }

        private static void OnExecutedDropFromConference(object sender, ExecutedRoutedEventArgs e)
        {
            // The action is logged before the capability check, as in the other commands.
            LogUserAction(e);

            var cmdParam = e.Parameter as ParticipantCommandParameter;

            // Rechecked on execute, which also guarantees cmdParam is not null afterwards.
            if (CheckDropFromConferenceCapability(cmdParam))
            {
                try
                {
                    var currentPar = cmdParam.CurrentParticipant;

                    if (currentPar != null)
                    {
                        // The participant is removed directly, with no event raised.
                        currentPar.Remove();
                    }
                }
                catch (ServicesClientException dropFromCallConfException)
                {
                    log.Error("Unable to Drop Participant from conference", dropFromCallConfException);
                }
            }
        }
        #endregion

        #endregion

        #endregion

        #region User Action Logging Methods

        /// <summary>
        /// Logs to appropriate files for Participant Based Commands
        /// </summary>
        /// <param name="routedEventArgs">Routed Event Arguments corresponding to command raise event</param>
        public static void LogUserAction(ExecutedRoutedEventArgs routedEventArgs)
        {
            if (routedEventArgs != null)
            {
                // A direct cast means a parameter of any other non-null type throws
                // InvalidCastException instead of being logged as unknown.
                var theParticipantParameter = (ParticipantCommandParameter)routedEventArgs.Parameter;
                // The cast requires the command to be a RoutedUICommand, which every command in
                // this class is.
                var theCommand = (RoutedUICommand)routedEventArgs.Command;

                // These defaults stand in for whatever part cannot be resolved, so a log line is
                // always written once the args are non-null.
                var participantName = "Unknown Participant";
                var theCommandAction = "Unknown Action";
                var commandSource = "Unknown Source";

                if (theCommand != null)
                {
                    // Text is preferred, falling back to Name. For the dial command this logs
                    // "Dial Participant's Default Number".
                    if (!string.IsNullOrEmpty(theCommand.Text))
                    {
                        theCommandAction = theCommand.Text;
                    }
                    else if (!string.IsNullOrEmpty(theCommand.Name))
                    {
                        theCommandAction = theCommand.Name;
                    }
                }

                if (theParticipantParameter != null)
                {
                    if (theParticipantParameter.CurrentParticipant != null)
                    {
                        // The participant's ToString output is used as its name in the log. A null
                        // or empty result falls back to the default.
                        participantName = theParticipantParameter.CurrentParticipant.ToString();

                        if (string.IsNullOrEmpty(participantName))
                        {
                            participantName = "Unknown Participant";
                        }
                    }

                    // CommandSourceHint lets the caller say where the click came from. An empty
                    // hint leaves "Unknown Source".
                    if (!string.IsNullOrEmpty(theParticipantParameter.CommandSourceHint))
                    {
                        commandSource = theParticipantParameter.CommandSourceHint;
                    }
                }

                // Example: USER ACTION[Alice] - "Start IM" ContextMenu Clicked.
                log.InfoFormat("USER ACTION[{0}] - \"{1}\" {2} Clicked",
                    participantName, theCommandAction, commandSource);
            }
        }

        /// <summary>
        /// This is the same logic as LogUserAction, but for
        /// ParticipantChangeNumberCommandParameter. Its direct cast likewise requires that type or
        /// null.
        /// </summary>
        public static void LogUserAction2(ExecutedRoutedEventArgs routedEventArgs)
        {
            if (routedEventArgs != null)
            {
                // Any other non-null parameter type throws InvalidCastException at this cast.
                var theParticipantParameter = (ParticipantChangeNumberCommandParameter)routedEventArgs.Parameter;
                var theCommand = (RoutedUICommand)routedEventArgs.Command;

                var participantName = "Unknown Participant";
                var theCommandAction = "Unknown Action";
                var commandSource = "Unknown Source";

                if (theCommand != null)
                {
                    if (!string.IsNullOrEmpty(theCommand.Text))
                    {
                        theCommandAction = theCommand.Text;
                    }
                    else if (!string.IsNullOrEmpty(theCommand.Name))
                    {
                        theCommandAction = theCommand.Name;
                    }
                }

                if (theParticipantParameter != null)
                {
                    if (theParticipantParameter.CurrentParticipant != null)
                    {
                        participantName = theParticipantParameter.CurrentParticipant.ToString();

                        if (string.IsNullOrEmpty(participantName))
                        {
                            participantName = "Unknown Participant";
                        }
                    }

                    if (!string.IsNullOrEmpty(theParticipantParameter.CommandSourceHint))
                    {
                        commandSource = theParticipantParameter.CommandSourceHint;
                    }
                }

                // The format matches LogUserAction so that both kinds of entry read alike in the
                // log.
                log.InfoFormat("USER ACTION[{0}] - \"{1}\" {2} Clicked",
                    participantName, theCommandAction, commandSource);
            }
        }
        #endregion
    }
}
