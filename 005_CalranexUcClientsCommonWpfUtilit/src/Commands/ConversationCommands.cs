/*
 * Defines the routed UI commands a conversation (call) window offers, together with the default
 * rules that decide whether each command may run and what it does. Callers attach a command to a
 * window or element through its binder methods, which pass the command and a handler pair to
 * CommandsBase. The type initializer attaches resource-defined key gestures for most commands
 * before the class is first used. Each default CanExecute handler reads e.Parameter, runs a public
 * Check...Capability method against the conversation or the global ServicesClient conversation
 * manager, and marks the event handled. The matching Executed handler logs the action, repeats
 * that check, and then either acts on the conversation directly or raises a static event for a
 * subscribing window to handle.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using log4net;
using Calranex.Uc.Clients.Common.WpfUtilities.Commands;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities;
using Calranex.Uc.Clients.Common.WpfServicesClient;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using Calranex.Uc.Clients.Common.WpfServicesClient.Utilities;
using System.Windows.Interop;
using Calranex.Uc.Clients.Common.WpfUtilities.Utilities.Data;
using Calranex.Uc.Clients.Common.WpfUtilities.Windows;
using Calranex.Uc.Clients.Common.WpfServicesClient.Exceptions;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Commands
{
    // Define a static class to hold all the commands exposed by Conversation
    public static class ConversationCommands
    {
        /// <summary>
        /// Logger named after the declaring type. LogUserAction writes each user-initiated command
        /// at Info level through it. Exceptions caught by the handlers are logged here as well, at
        /// Debug for most handlers and at Error when ending a normal call fails.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Lower clamp for the output volume that the volume handlers write back to the
        /// conversation manager. It matters only when a step would take the value below zero.
        /// </summary>
        const int constMinimumVolume = 0;
        /// <summary>
        /// Upper clamp for the written output volume. A step that would pass it is cut back to this
        /// value: for example, 240 + 25 = 265 is written as 255.
        /// </summary>
        const int constMaximumVolume = 255;
        /// <summary>
        /// Amount added or removed by each volume command. Across the 0..255 range, ten steps from
        /// 0 reach 250 and the eleventh (275) is clamped to 255, so eleven presses go from silent
        /// to maximum.
        /// </summary>
        const int constRateOfChange = 25;

        #region Conversation Command Registration

        /// <summary>
        /// This will register all the commands defined here and bind all key gestures to the commands  
        /// using the key gesture defined in the resources.  The command are instantiated as static in order
        /// allow for gesture manipulation at runtime.  This also allows us to use the static command event
        /// handlers for all windows.  
        /// </summary>
        static ConversationCommands()
        {
            // Static field initializers run before this constructor body, so every _...Command
            // field already holds its RoutedUICommand when the gestures are attached. Because the
            // class has an explicit static constructor, this runs once per application domain, on
            // the first access to any member.
            BindAllKeyGesturesToTheirRespectiveCommands();
        }

        /// <summary>
        /// Attaches the default, resource-defined gesture of eighteen of the commands. The other
        /// commands' parameterless gesture binders are not called from here, so those commands have
        /// a gesture only if some caller binds one explicitly.
        /// </summary>
        static void BindAllKeyGesturesToTheirRespectiveCommands()
        {
            // Each call performs one resource-key lookup through CommandsBase. If any of these
            // calls throws, the type initializer fails, and every later use of
            // ConversationCommands raises TypeInitializationException instead of running.
            BindToggleRosterKeyGestureToCommandFromResource();
            BindToggleKeypadKeyGestureToCommandFromResource();
            BindVolumeUpKeyGestureToCommandFromResource();
            BindVolumeDownKeyGestureToCommandFromResource();
            BindToggleMutedStateKeyGestureToCommandFromResource();
            BindConfWithSelectedContactKeyGestureToCommandFromResource();
            BindQuickConvMergeKeyGestureToCommandFromResource();
            BindTransferToSelectedContactKeyGestureToCommandFromResource();
            BindCompleteTransferKeyGestureToCommandFromResource();
            BindParkCallKeyGestureToCommandFromResource();
            BindHoldResumeCallKeyGestureToCommandFromResource();
            BindEndCallKeyGestureToCommandFromResource();
            BindAddRemoveVideoKeyGestureToCommandFromResource();
            BindToggleVideoPauseKeyGestureToCommandFromResource();
            BindStartIMKeyGestureToCommandFromResource();
            BindStartGroupWebShareKeyGestureToCommandFromResource();
            BindShowFullScreenVideoKeyGestureToCommandFromResource();
            BindConnectionStatisticsKeyGestureToCommandFromResource();
        }

        #endregion

        #region ToggleRosterCommand

        /// <summary>
        /// The first constructor argument is the Text that LogUserAction prints when the command
        /// fires. The second is the Name it falls back to when Text is empty. The owner type ties
        /// the command to this class.
        /// </summary>
        static RoutedUICommand _ToggleRosterCommand = new RoutedUICommand("Toggle Roster", "ToggleRosterCommand", typeof(ConversationCommands));

        /// <summary>
        /// Returns the one shared instance held in the static field. Every window and element bound
        /// through this class therefore routes the same command object, and gesture changes made
        /// through the binders below apply to it everywhere.
        /// </summary>
        public static RoutedUICommand ToggleRosterCommand
        {
            get
            {
                return _ToggleRosterCommand;
            }
        }

        /// <summary>
        /// Uses the default handler pair. Their check passes only for a
        /// ConversationCommandParameter whose conversation has more than one remote participant,
        /// and executing raises ToggleConvRosterEvent rather than changing any view directly.
        /// </summary>
        public static void BindToggleRosterCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, ToggleRosterCommand, OnExecutedToggleRoster, OnCanExecuteToggleRoster);
        }

        /// <summary>
        /// Binds as above, then passes the parameter on to this command's key-gesture input
        /// bindings on the window. The default handlers read the parameter with an as-cast, so
        /// anything other than a ConversationCommandParameter leaves a gesture-fired command
        /// disabled.
        /// </summary>
        public static void BindToggleRosterCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, ToggleRosterCommand, OnExecutedToggleRoster, OnCanExecuteToggleRoster);
            CommandsBase.AssignCommandParameterToInputBindings(window, ToggleRosterCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// The caller's handlers replace OnExecutedToggleRoster and OnCanExecuteToggleRoster for
        /// this window. ToggleConvRosterEvent cannot be raised from outside, because its raiser is
        /// private, but CheckToggleRosterCapability is public so custom handlers can reuse the same
        /// rule.
        /// </summary>
        public static void BindToggleRosterCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ToggleRosterCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Combines custom handlers with a gesture parameter. As in the two-argument form, the
        /// command is bound first and the parameter is assigned afterwards.
        /// </summary>
        public static void BindToggleRosterCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ToggleRosterCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, ToggleRosterCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Binds at element level rather than window level. No element overload assigns a gesture
        /// parameter, so an element binding gets its parameter from whatever invokes the command.
        /// </summary>
        public static void BindToggleRosterCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ToggleRosterCommand, OnExecutedToggleRoster, OnCanExecuteToggleRoster);
        }

        public static void BindToggleRosterCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ToggleRosterCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called once from the type initializer. The key is handed to CommandsBase, which resolves
        /// the gesture text from resources and attaches it to the shared command.
        /// </summary>
        public static void BindToggleRosterKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.ToggleRoster";
            CommandsBase.BindKeyGestureToCommandFromResource(ToggleRosterCommand, InputGestureTextKey);
        }

        /// <summary>
        /// Same as the parameterless form, except that the caller chooses the resource key.
        /// </summary>
        public static void BindToggleRosterKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ToggleRosterCommand, theResourceKey);
        }

        /// <summary>
        /// Skips the resource lookup and hands the gesture text itself to CommandsBase for parsing
        /// and binding.
        /// </summary>
        public static void BindToggleRosterKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ToggleRosterCommand, theInputGestureString);
        }

        #endregion

        #region ToggleKeypadCommand

        /// <summary>
        /// The display text "Toggle Keypad" is what the user-action log line shows when this
        /// command fires through any binding.
        /// </summary>
        static RoutedUICommand _ToggleKeypadCommand = new RoutedUICommand("Toggle Keypad", "ToggleKeypadCommand", typeof(ConversationCommands));

        public static RoutedUICommand ToggleKeypadCommand
        {
            get
            {
                return _ToggleKeypadCommand;
            }
        }

        /// <summary>
        /// The default pair enables the command only when the conversation's capabilities include
        /// SendDtmf. Executing raises ToggleConvKeypadEvent; this class never shows a keypad
        /// itself.
        /// </summary>
        public static void BindToggleKeypadCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, ToggleKeypadCommand, OnExecutedToggleKeyPad, OnCanExecuteToggleKeyPad);
        }

        /// <summary>
        /// The parameter goes to this command's gesture bindings on the window, so a shortcut press
        /// carries the conversation that the default check needs.
        /// </summary>
        public static void BindToggleKeypadCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, ToggleKeypadCommand, OnExecutedToggleKeyPad, OnCanExecuteToggleKeyPad);
            CommandsBase.AssignCommandParameterToInputBindings(window, ToggleKeypadCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// With these handlers the static ToggleConvKeypadEvent is not raised by this binding,
        /// since only the private default Executed handler raises it.
        /// </summary>
        public static void BindToggleKeypadCommandToWindow(Window window,
                                                           ExecutedRoutedEventHandler theExecutedHandler,
                                                           CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ToggleKeypadCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindToggleKeypadCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ToggleKeypadCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, ToggleKeypadCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding with the default pair; the parameter must come from the element's
        /// command source.
        /// </summary>
        public static void BindToggleKeypadCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ToggleKeypadCommand, OnExecutedToggleKeyPad, OnCanExecuteToggleKeyPad);
        }

        public static void BindToggleKeypadCommandToUIElement(UIElement uiElement,
                                                               ExecutedRoutedEventHandler theExecutedHandler,
                                                               CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ToggleKeypadCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindToggleKeypadKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.ToggleKeypad";
            CommandsBase.BindKeyGestureToCommandFromResource(ToggleKeypadCommand, InputGestureTextKey);
        }

        public static void BindToggleKeypadKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ToggleKeypadCommand, theResourceKey);
        }

        public static void BindToggleKeypadKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ToggleKeypadCommand, theInputGestureString);
        }

        #endregion

        #region VolumeUpCommand

        /// <summary>
        /// Unlike most commands here, its default check and action use only the global conversation
        /// manager. The command parameter matters only to LogUserAction.
        /// </summary>
        static RoutedUICommand _VolumeUpCommand = new RoutedUICommand("Increase Volume", "VolumeUpCommand", typeof(ConversationCommands));

        public static RoutedUICommand VolumeUpCommand
        {
            get
            {
                return _VolumeUpCommand;
            }
        }

        /// <summary>
        /// Enabled when the manager reports Mute or Unmute capability and the phone mode is not
        /// PhoneControl. Executing raises the manager's shared output volume by one step, clamped
        /// to 0..255.
        /// </summary>
        public static void BindVolumeUpCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, VolumeUpCommand, OnExecutedVolumeUp, OnCanExecuteVolumeUp);
        }

        /// <summary>
        /// The volume handlers read the parameter only in LogUserAction. Here it affects the logged
        /// conversation name and source, not the volume change.
        /// </summary>
        public static void BindVolumeUpCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, VolumeUpCommand, OnExecutedVolumeUp, OnCanExecuteVolumeUp);
            CommandsBase.AssignCommandParameterToInputBindings(window, VolumeUpCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Custom handlers replace the step-and-clamp logic entirely. CheckChangeAudioCapability is
        /// public for reuse.
        /// </summary>
        public static void BindVolumeUpCommandToWindow(Window window,
                                                           ExecutedRoutedEventHandler theExecutedHandler,
                                                           CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, VolumeUpCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindVolumeUpCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, VolumeUpCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, VolumeUpCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the volume step with the default pair.
        /// </summary>
        public static void BindVolumeUpCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, VolumeUpCommand, OnExecutedVolumeUp, OnCanExecuteVolumeUp);
        }

        public static void BindVolumeUpCommandToUIElement(UIElement uiElement,
                                                               ExecutedRoutedEventHandler theExecutedHandler,
                                                               CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, VolumeUpCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindVolumeUpKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.VolumeUp";
            CommandsBase.BindKeyGestureToCommandFromResource(VolumeUpCommand, InputGestureTextKey);
        }

        public static void BindVolumeUpKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(VolumeUpCommand, theResourceKey);
        }

        public static void BindVolumeUpKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(VolumeUpCommand, theInputGestureString);
        }

        #endregion

        #region VolumeDownCommand

        /// <summary>
        /// Uses the same enabling rule as VolumeUpCommand. The two commands differ only in the sign
        /// of the step their Executed handlers apply.
        /// </summary>
        static RoutedUICommand _VolumeDownCommand = new RoutedUICommand("Decrease Volume", "VolumeDownCommand", typeof(ConversationCommands));

        public static RoutedUICommand VolumeDownCommand
        {
            get
            {
                return _VolumeDownCommand;
            }
        }

        /// <summary>
        /// Default pair: enabled by CheckChangeAudioCapability, and executing lowers the output
        /// volume by one step with a floor of 0.
        /// </summary>
        public static void BindVolumeDownCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, VolumeDownCommand, OnExecutedVolumeDown, OnCanExecuteVolumeDown);
        }

        /// <summary>
        /// As with volume up, the gesture parameter only feeds the log line.
        /// </summary>
        public static void BindVolumeDownCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, VolumeDownCommand, OnExecutedVolumeDown, OnCanExecuteVolumeDown);
            CommandsBase.AssignCommandParameterToInputBindings(window, VolumeDownCommand, keyGestureCommandParameter);
        }

        public static void BindVolumeDownCommandToWindow(Window window,
                                                           ExecutedRoutedEventHandler theExecutedHandler,
                                                           CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, VolumeDownCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindVolumeDownCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, VolumeDownCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, VolumeDownCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the volume-down step.
        /// </summary>
        public static void BindVolumeDownCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, VolumeDownCommand, OnExecutedVolumeDown, OnCanExecuteVolumeDown);
        }

        public static void BindVolumeDownCommandToUIElement(UIElement uiElement,
                                                               ExecutedRoutedEventHandler theExecutedHandler,
                                                               CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, VolumeDownCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindVolumeDownKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.VolumeDown";
            // Passes the backing field rather than the property. Both refer to the same instance,
            // so the binding is identical to using VolumeDownCommand.
            CommandsBase.BindKeyGestureToCommandFromResource(_VolumeDownCommand, InputGestureTextKey);
        }

        public static void BindVolumeDownKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(VolumeDownCommand, theResourceKey);
        }

        public static void BindVolumeDownKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(VolumeDownCommand, theInputGestureString);
        }
        #endregion

        #region ToggleMuteStateCommand

        /// <summary>
        /// The field and property are named MuteUnmuteToggleCommand, while the binders below use
        /// ToggleMutedState. Both names refer to this one command.
        /// </summary>
        static RoutedUICommand _MuteUnmuteToggleCommand = new RoutedUICommand("Toggle Mute State", "MuteUnmuteToggleCommand", typeof(ConversationCommands));

        public static RoutedUICommand MuteUnmuteToggleCommand
        {
            get
            {
                return _MuteUnmuteToggleCommand;
            }
        }

        /// <summary>
        /// The default check needs a conversation and the same global audio rule the volume
        /// commands use. Executing flips LocalParticipant.Muted on that conversation.
        /// </summary>
        public static void BindToggleMutedStateCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, MuteUnmuteToggleCommand, OnExecutedToggleMutedState, OnCanExecuteToggleMutedState);
        }

        /// <summary>
        /// A shortcut press needs the conversation in this parameter. Without it,
        /// CheckMuteMicrophoneCapability returns false and the command stays disabled.
        /// </summary>
        public static void BindToggleMutedStateCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, MuteUnmuteToggleCommand, OnExecutedToggleMutedState, OnCanExecuteToggleMutedState);
            CommandsBase.AssignCommandParameterToInputBindings(window, MuteUnmuteToggleCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Custom handlers take over the mute toggle. CheckMuteMicrophoneCapability is public for
        /// reuse.
        /// </summary>
        public static void BindToggleMutedStateCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, MuteUnmuteToggleCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindToggleMutedStateCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, MuteUnmuteToggleCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, MuteUnmuteToggleCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the mute toggle with the default pair.
        /// </summary>
        public static void BindToggleMutedStateCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, MuteUnmuteToggleCommand, OnExecutedToggleMutedState, OnCanExecuteToggleMutedState);
        }

        public static void BindToggleMutedStateCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, MuteUnmuteToggleCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindToggleMutedStateKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.MuteUnmuteAudio";
            CommandsBase.BindKeyGestureToCommandFromResource(MuteUnmuteToggleCommand, InputGestureTextKey);
        }

        public static void BindToggleMutedStateKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(MuteUnmuteToggleCommand, theResourceKey);
        }

        public static void BindToggleMutedStateKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(MuteUnmuteToggleCommand, theInputGestureString);
        }

        #endregion

        #region ConfWithContactCommand

        /// <summary>
        /// Named ConfWithContactCommand, while its binders use the words ConfWithSelectedContact.
        /// </summary>
        static RoutedUICommand _ConfWithContactCommand = new RoutedUICommand("Conference With Contact", "ConfWithContactCommand", typeof(ConversationCommands));

        public static RoutedUICommand ConfWithContactCommand
        {
            get
            {
                return _ConfWithContactCommand;
            }
        }

        /// <summary>
        /// Enabled while the conversation's ParkedDirectoryNumber is null or empty. Executing
        /// raises ConfWithContactRequestedEvent only; any conference step is left to subscribers.
        /// </summary>
        public static void BindConfWithSelectedContactCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, ConfWithContactCommand, OnExecutedConfWithSelectedContact, OnCanExecuteConfWithSelectedContact);
        }

        /// <summary>
        /// The gesture parameter must be a ConversationCommandParameter carrying the conversation
        /// for the check to pass.
        /// </summary>
        public static void BindConfWithSelectedContactCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, ConfWithContactCommand, OnExecutedConfWithSelectedContact, OnCanExecuteConfWithSelectedContact);
            CommandsBase.AssignCommandParameterToInputBindings(window, ConfWithContactCommand, keyGestureCommandParameter);
        }

        public static void BindConfWithSelectedContactCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ConfWithContactCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindConfWithSelectedContactCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ConfWithContactCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, ConfWithContactCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// This element binder and the custom one below omit the word Command from their names,
        /// unlike most binders in this class.
        /// </summary>
        public static void BindConfWithSelectedContactToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ConfWithContactCommand, OnExecutedConfWithSelectedContact, OnCanExecuteConfWithSelectedContact);
        }

        public static void BindConfWithSelectedContactToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ConfWithContactCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindConfWithSelectedContactKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.ConvWithContact";
            CommandsBase.BindKeyGestureToCommandFromResource(ConfWithContactCommand, InputGestureTextKey);
        }

        public static void BindConfWithSelectedContactKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ConfWithContactCommand, theResourceKey);
        }

        public static void BindConfWithSelectedContactKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ConfWithContactCommand, theInputGestureString);
        }


        #endregion

        #region MergeConversationsCommand

        /// <summary>
        /// This is the only command whose default handlers expect a
        /// MergeConversationCommandParameter, which carries target and destination conversations,
        /// instead of a ConversationCommandParameter.
        /// </summary>
        static RoutedUICommand _MergeConversationsCommand = new RoutedUICommand("Merge Conversations", "MergeConversationsCommand", typeof(ConversationCommands));

        public static RoutedUICommand MergeConversationsCommand
        {
            get
            {
                return _MergeConversationsCommand;
            }
        }

        public static void BindMergeConversationsCommandToWindow(Window window)
        {
            // Both conversations must allow Merge and have no consult conversation in progress.
            // Executing calls Merge on the destination, passing the target.
            CommandsBase.BindCommandToWindow(window, MergeConversationsCommand, OnExecutedMergeConversations, OnCanExecuteMergeConversations);
        }

        /// <summary>
        /// For key gestures the parameter must be a MergeConversationCommandParameter. A
        /// ConversationCommandParameter fails the as-cast in the default handlers and keeps the
        /// command disabled.
        /// </summary>
        public static void BindMergeConversationsCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, MergeConversationsCommand, OnExecutedMergeConversations, OnCanExecuteMergeConversations);
            CommandsBase.AssignCommandParameterToInputBindings(window, MergeConversationsCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Custom handlers replace the two-conversation merge. CheckMergeCapability is public for
        /// reuse.
        /// </summary>
        public static void BindMergeConversationsCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, MergeConversationsCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindMergeConversationsCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, MergeConversationsCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, MergeConversationsCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding. The element's command source must supply the
        /// MergeConversationCommandParameter.
        /// </summary>
        public static void BindMergeConversationsCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, MergeConversationsCommand, OnExecutedMergeConversations, OnCanExecuteMergeConversations);
        }

        public static void BindMergeConversationsCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, MergeConversationsCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindMergeConversationsKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "";
            CommandsBase.BindKeyGestureToCommandFromResource(MergeConversationsCommand, InputGestureTextKey);
        }

        public static void BindMergeConversationsKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(MergeConversationsCommand, theResourceKey);
        }

        public static void BindMergeConversationsKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(MergeConversationsCommand, theInputGestureString);
        }

        #endregion

        #region QuickConvMergeCommand

        /// <summary>
        /// Merges the current call with the only other local voice call, so its parameter needs
        /// just the current conversation.
        /// </summary>
        static RoutedUICommand _QuickConvMergeCommand = new RoutedUICommand("Quick Conversation Merge", "QuickConvMergeCommand", typeof(ConversationCommands));

        public static RoutedUICommand QuickConvMergeCommand
        {
            get
            {
                return _QuickConvMergeCommand;
            }
        }

        /// <summary>
        /// Enabled only when the manager holds exactly two local voice conversations and each
        /// allows Merge with no consult in progress.
        /// </summary>
        public static void BindQuickConvMergeCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, QuickConvMergeCommand, OnExecutedQuickConversationMerge, OnCanExecuteQuickConversationMerge);
        }

        /// <summary>
        /// The parameter supplies the current conversation, which decides which of the two calls is
        /// merged into which.
        /// </summary>
        public static void BindQuickConvMergeCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, QuickConvMergeCommand, OnExecutedQuickConversationMerge, OnCanExecuteQuickConversationMerge);
            CommandsBase.AssignCommandParameterToInputBindings(window, QuickConvMergeCommand, keyGestureCommandParameter);
        }

        public static void BindQuickConvMergeCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, QuickConvMergeCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindQuickConvMergeCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, QuickConvMergeCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, QuickConvMergeCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the quick merge with the default pair.
        /// </summary>
        public static void BindQuickConvMergeCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, QuickConvMergeCommand, OnExecutedQuickConversationMerge, OnCanExecuteQuickConversationMerge);
        }

        public static void BindQuickConvMergeCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, QuickConvMergeCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindQuickConvMergeKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.MergeConversations";
            CommandsBase.BindKeyGestureToCommandFromResource(QuickConvMergeCommand, InputGestureTextKey);
        }

        public static void BindQuickConvMergeKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(QuickConvMergeCommand, theResourceKey);
        }

        public static void BindQuickConvMergeKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(QuickConvMergeCommand, theInputGestureString);
        }

        #endregion

        #region TransferToSelectedContactCommand

        /// <summary>
        /// Named TransferToContactCommand, while its binders use the words
        /// TransferToSelectedContact.
        /// </summary>
        static RoutedUICommand _TransferToContactCommand = new RoutedUICommand("Transfer To Contact", "TransferToContactCommand", typeof(ConversationCommands));

        public static RoutedUICommand TransferToContactCommand
        {
            get
            {
                return _TransferToContactCommand;
            }
        }

        /// <summary>
        /// Enabled by the conversation's AttendedTransfer capability. Executing raises
        /// TransferToContactRequestedEvent and does not start a transfer itself.
        /// </summary>
        public static void BindTransferToSelectedContactCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, TransferToContactCommand, OnExecutedTransferToSelectedContact, OnCanExecuteTransferToSelectedContact);
        }

        /// <summary>
        /// The gesture parameter must carry the conversation, or the attended-transfer check fails.
        /// </summary>
        public static void BindTransferToSelectedContactCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, TransferToContactCommand, OnExecutedTransferToSelectedContact, OnCanExecuteTransferToSelectedContact);
            CommandsBase.AssignCommandParameterToInputBindings(window, TransferToContactCommand, keyGestureCommandParameter);
        }

        public static void BindTransferToSelectedContactCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, TransferToContactCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindTransferToSelectedContactCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, TransferToContactCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, TransferToContactCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// This element binder and the custom one below omit the word Command from their names.
        /// </summary>
        public static void BindTransferToSelectedContactToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, TransferToContactCommand, OnExecutedTransferToSelectedContact, OnCanExecuteTransferToSelectedContact);
        }

        public static void BindTransferToSelectedContactToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, TransferToContactCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindTransferToSelectedContactKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.TransferToContact";
            CommandsBase.BindKeyGestureToCommandFromResource(TransferToContactCommand, InputGestureTextKey);
        }

        public static void BindTransferToSelectedContactKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(TransferToContactCommand, theResourceKey);
        }

        public static void BindTransferToSelectedContactKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(TransferToContactCommand, theInputGestureString);
        }

        #endregion

        #region TransferToRemoteDestCommand

        /// <summary>
        /// The default handlers call SendToMobile on the conversation when it reports that
        /// capability. This command's binders use the words RemoteDest.
        /// </summary>
        static RoutedUICommand _TransferToRemoteDestCommand = new RoutedUICommand("Transfer To Remote Destination", "TransferToRemoteDestCommand", typeof(ConversationCommands));

        public static RoutedUICommand TransferToRemoteDestCommand
        {
            get
            {
                return _TransferToRemoteDestCommand;
            }
        }

        /// <summary>
        /// Default pair: enabled by the SendToMobile capability. State and media-type failures from
        /// the call are logged at Debug and not rethrown.
        /// </summary>
        public static void BindTransferToRemoteDestCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, TransferToRemoteDestCommand, OnExecutedTransferToRemoteDest, OnCanExecuteTransferToRemoteDest);
        }

        public static void BindTransferToRemoteDestCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, TransferToRemoteDestCommand, OnExecutedTransferToRemoteDest, OnCanExecuteTransferToRemoteDest);
            CommandsBase.AssignCommandParameterToInputBindings(window, TransferToRemoteDestCommand, keyGestureCommandParameter);
        }

        public static void BindTransferToRemoteDestCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, TransferToRemoteDestCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindTransferToRemoteDestCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, TransferToRemoteDestCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, TransferToRemoteDestCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of send-to-mobile with the default pair.
        /// </summary>
        public static void BindTransferToRemoteDestCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, TransferToRemoteDestCommand, OnExecutedTransferToRemoteDest, OnCanExecuteTransferToRemoteDest);
        }

        public static void BindTransferToRemoteDestCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, TransferToRemoteDestCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindTransferToRemoteDestKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "";
            CommandsBase.BindKeyGestureToCommandFromResource(TransferToRemoteDestCommand, InputGestureTextKey);
        }

        public static void BindTransferToRemoteDestKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(TransferToRemoteDestCommand, theResourceKey);
        }

        public static void BindTransferToRemoteDestKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(TransferToRemoteDestCommand, theInputGestureString);
        }

        #endregion

        #region CompleteTransferCommand

        /// <summary>
        /// Its default handlers finish an attended transfer that is already in progress, rather
        /// than starting one.
        /// </summary>
        static RoutedUICommand _CompleteTransferCommand = new RoutedUICommand("Complete Transfer", "CompleteTransferCommand", typeof(ConversationCommands));

        public static RoutedUICommand CompleteTransferCommand
        {
            get
            {
                return _CompleteTransferCommand;
            }
        }

        /// <summary>
        /// Enabled by the conversation's CompleteAttendedTransfer capability. Executing calls
        /// CompleteTransfer, and four conversation exception types are caught and logged at Debug.
        /// </summary>
        public static void BindCompleteTransferCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, CompleteTransferCommand, OnExecutedCompleteInProgressTransfer, OnCanExecuteCompleteInProgressTransfer);
        }

        public static void BindCompleteTransferCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, CompleteTransferCommand, OnExecutedCompleteInProgressTransfer, OnCanExecuteCompleteInProgressTransfer);
            CommandsBase.AssignCommandParameterToInputBindings(window, CompleteTransferCommand, keyGestureCommandParameter);
        }

        public static void BindCompleteTransferCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, CompleteTransferCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindCompleteTransferCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, CompleteTransferCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, CompleteTransferCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of transfer completion.
        /// </summary>
        public static void BindCompleteTransferCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, CompleteTransferCommand, OnExecutedCompleteInProgressTransfer, OnCanExecuteCompleteInProgressTransfer);
        }

        public static void BindCompleteTransferCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, CompleteTransferCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindCompleteTransferKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.CompleteTransfer";
            CommandsBase.BindKeyGestureToCommandFromResource(CompleteTransferCommand, InputGestureTextKey);
        }

        public static void BindCompleteTransferKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(CompleteTransferCommand, theResourceKey);
        }

        public static void BindCompleteTransferKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(CompleteTransferCommand, theInputGestureString);
        }


        #endregion

        #region ParkCallCommand

        /// <summary>
        /// The default handlers call Park on the conversation when its capabilities allow parking.
        /// </summary>
        static RoutedUICommand _ParkCallCommand = new RoutedUICommand("Park Call", "ParkCallCommand", typeof(ConversationCommands));

        public static RoutedUICommand ParkCallCommand
        {
            get
            {
                return _ParkCallCommand;
            }
        }

        /// <summary>
        /// Default pair: enabled by the Park capability. State, acceptance-state and media-type
        /// failures are logged at Debug.
        /// </summary>
        public static void BindParkCallCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, ParkCallCommand, OnExecutedParkCall, OnCanExecuteParkCall);
        }

        public static void BindParkCallCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, ParkCallCommand, OnExecutedParkCall, OnCanExecuteParkCall);
            CommandsBase.AssignCommandParameterToInputBindings(window, ParkCallCommand, keyGestureCommandParameter);
        }

        public static void BindParkCallCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ParkCallCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindParkCallCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ParkCallCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, ParkCallCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of park with the default pair.
        /// </summary>
        public static void BindParkCallCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ParkCallCommand, OnExecutedParkCall, OnCanExecuteParkCall);
        }

        public static void BindParkCallCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ParkCallCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindParkCallKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.ParkCall";
            CommandsBase.BindKeyGestureToCommandFromResource(ParkCallCommand, InputGestureTextKey);
        }

        public static void BindParkCallKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ParkCallCommand, theResourceKey);
        }

        public static void BindParkCallKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ParkCallCommand, theInputGestureString);
        }

        #endregion

        #region HoldResumeToggleCommand

        /// <summary>
        /// One command serves both directions. The Executed handler picks hold or resume from the
        /// conversation's current OnHold value.
        /// </summary>
        static RoutedUICommand _HoldResumeToggleCommand = new RoutedUICommand("Hold/Resume Call", "HoldResumeToggleCommand", typeof(ConversationCommands));

        public static RoutedUICommand HoldResumeToggleCommand
        {
            get
            {
                return _HoldResumeToggleCommand;
            }
        }

        /// <summary>
        /// Enabled when either Hold or Resume is possible. Executing sets OnHold on the
        /// conversation directly, with no event raised.
        /// </summary>
        public static void BindHoldResumeCallCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, HoldResumeToggleCommand, OnExecutedHoldResumeCall, OnCanExecuteHoldResumeCall);
        }

        public static void BindHoldResumeCallCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, HoldResumeToggleCommand, OnExecutedHoldResumeCall, OnCanExecuteHoldResumeCall);
            CommandsBase.AssignCommandParameterToInputBindings(window, HoldResumeToggleCommand, keyGestureCommandParameter);
        }

        public static void BindHoldResumeCallCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, HoldResumeToggleCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindHoldResumeCallCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, HoldResumeToggleCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, HoldResumeToggleCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the hold/resume toggle.
        /// </summary>
        public static void BindHoldResumeCallCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, HoldResumeToggleCommand, OnExecutedHoldResumeCall, OnCanExecuteHoldResumeCall);
        }

        public static void BindHoldResumeCallCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, HoldResumeToggleCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindHoldResumeCallKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.HoldResumeCall";
            CommandsBase.BindKeyGestureToCommandFromResource(HoldResumeToggleCommand, InputGestureTextKey);
        }

        public static void BindHoldResumeCallKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(HoldResumeToggleCommand, theResourceKey);
        }

        public static void BindHoldResumeCallKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(HoldResumeToggleCommand, theInputGestureString);
        }

        #endregion

        #region EndCallCommand

        /// <summary>
        /// The default action depends on the conversation's association type, so the same command
        /// can either end the call or cancel a transfer.
        /// </summary>
        static RoutedUICommand _EndCallCommand = new RoutedUICommand("End Call", "EndCallCommand", typeof(ConversationCommands));

        public static RoutedUICommand EndCallCommand
        {
            get
            {
                return _EndCallCommand;
            }
        }

        /// <summary>
        /// Default pair: enabled by the conversation's End capability; see OnExecutedEndCall for
        /// how the action is chosen.
        /// </summary>
        public static void BindEndCallCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, EndCallCommand, OnExecutedEndCall, OnCanExecuteEndCall);
        }

        public static void BindEndCallCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, EndCallCommand, OnExecutedEndCall, OnCanExecuteEndCall);
            CommandsBase.AssignCommandParameterToInputBindings(window, EndCallCommand, keyGestureCommandParameter);
        }

        public static void BindEndCallCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, EndCallCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindEndCallCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, EndCallCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, EndCallCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of end-call with the default pair.
        /// </summary>
        public static void BindEndCallCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, EndCallCommand, OnExecutedEndCall, OnCanExecuteEndCall);
        }

        public static void BindEndCallCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, EndCallCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindEndCallKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.EndCall";
            // Passes the backing field instead of the property. It is the same object as
            // EndCallCommand.
            CommandsBase.BindKeyGestureToCommandFromResource(_EndCallCommand, InputGestureTextKey);
        }

        public static void BindEndCallKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(EndCallCommand, theResourceKey);
        }

        public static void BindEndCallKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(EndCallCommand, theInputGestureString);
        }

        #endregion

        #region AddRemoveVideoCommand

        /// <summary>
        /// One command both adds and removes video. The Executed handler chooses the direction.
        /// </summary>
        static RoutedUICommand _AddRemoveVideoCommand = new RoutedUICommand("Add/Remove Video to Call", "AddRemoveVideoCommand", typeof(ConversationCommands));

        public static RoutedUICommand AddRemoveVideoCommand
        {
            get
            {
                return _AddRemoveVideoCommand;
            }
        }

        /// <summary>
        /// Enabled only for a call that is not on hold and can add missing video or remove present
        /// video. Executing calls removeVideo or AddVideo on the conversation.
        /// </summary>
        public static void BindAddRemoveVideoCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, AddRemoveVideoCommand, OnExecutedAddRemoveVideo, OnCanExecuteAddRemoveVideo);
        }

        public static void BindAddRemoveVideoCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, AddRemoveVideoCommand, OnExecutedAddRemoveVideo, OnCanExecuteAddRemoveVideo);
            CommandsBase.AssignCommandParameterToInputBindings(window, AddRemoveVideoCommand, keyGestureCommandParameter);
        }

        public static void BindAddRemoveVideoCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, AddRemoveVideoCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindAddRemoveVideoCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, AddRemoveVideoCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, AddRemoveVideoCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the video add/remove toggle.
        /// </summary>
        public static void BindAddRemoveVideoCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, AddRemoveVideoCommand, OnExecutedAddRemoveVideo, OnCanExecuteAddRemoveVideo);
        }

        public static void BindAddRemoveVideoCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, AddRemoveVideoCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindAddRemoveVideoKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.AddRemoveVideoToCall";
            CommandsBase.BindKeyGestureToCommandFromResource(AddRemoveVideoCommand, InputGestureTextKey);
        }

        public static void BindAAddRemoveVideoKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(AddRemoveVideoCommand, theResourceKey);
        }

        public static void BindAddVRemoveVideoKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(AddRemoveVideoCommand, theInputGestureString);
        }

        #endregion

        #region ToggleVideoPauseCommand

        /// <summary>
        /// Pauses or resumes the local video stream of the call, using the manager's global video
        /// mute capabilities.
        /// </summary>
        static RoutedUICommand _ToggleVideoPauseCommand = new RoutedUICommand("Pause/Unpause Video", "ToggleVideoPauseCommand", typeof(ConversationCommands));

        public static RoutedUICommand ToggleVideoPauseCommand
        {
            get
            {
                return _ToggleVideoPauseCommand;
            }
        }

        /// <summary>
        /// Enabled when the manager can mute or unmute video and the conversation's local video is
        /// active. Executing calls MuteVideo or UnmuteVideo.
        /// </summary>
        public static void BindToggleVideoPauseCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, ToggleVideoPauseCommand, OnExecutedToggleVideoPause, OnCanExecuteToggleVideoPause);
        }

        public static void BindToggleVideoPauseCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, ToggleVideoPauseCommand, OnExecutedToggleVideoPause, OnCanExecuteToggleVideoPause);
            CommandsBase.AssignCommandParameterToInputBindings(window, ToggleVideoPauseCommand, keyGestureCommandParameter);
        }

        public static void BindToggleVideoPauseCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ToggleVideoPauseCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindToggleVideoPauseCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ToggleVideoPauseCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, ToggleVideoPauseCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of video pause.
        /// </summary>
        public static void BindToggleVideoPauseCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ToggleVideoPauseCommand, OnExecutedToggleVideoPause, OnCanExecuteToggleVideoPause);
        }

        public static void BindToggleVideoPauseCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ToggleVideoPauseCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindToggleVideoPauseKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.PauseUnpauseVideo";
            CommandsBase.BindKeyGestureToCommandFromResource(ToggleVideoPauseCommand, InputGestureTextKey);
        }

        public static void BindToggleVideoPauseKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ToggleVideoPauseCommand, theResourceKey);
        }

        public static void BindToggleVideoPauseKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ToggleVideoPauseCommand, theInputGestureString);
        }

        #endregion

        #region ShowNoLocalVideoCommand

        /// <summary>
        /// Shares its enabling rule, remote video active, with the default-local-video and
        /// full-screen commands.
        /// </summary>
        static RoutedUICommand _ShowNoLocalVideoCommand = new RoutedUICommand("Show No Local Video", "ShowNoLocalVideoCommand", typeof(ConversationCommands));

        public static RoutedUICommand ShowNoLocalVideoCommand
        {
            get
            {
                return _ShowNoLocalVideoCommand;
            }
        }

        /// <summary>
        /// Default pair: executing raises ChangeLocalVideoDisplayTypeEvent with
        /// LocalVideoDisplayType.NotShowing for the conversation.
        /// </summary>
        public static void BindShowNoLocalVideoCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, ShowNoLocalVideoCommand, OnExecutedShowNoLocalVideo, OnCanExecuteShowNoLocalVideo);
        }

        public static void BindShowNoLocalVideoCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, ShowNoLocalVideoCommand, OnExecutedShowNoLocalVideo, OnCanExecuteShowNoLocalVideo);
            CommandsBase.AssignCommandParameterToInputBindings(window, ShowNoLocalVideoCommand, keyGestureCommandParameter);
        }

        public static void BindShowNoLocalVideoCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ShowNoLocalVideoCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindShowNoLocalVideoCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ShowNoLocalVideoCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, ShowNoLocalVideoCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the hide-local-video request.
        /// </summary>
        public static void BindShowNoLocalVideoCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ShowNoLocalVideoCommand, OnExecutedShowNoLocalVideo, OnCanExecuteShowNoLocalVideo);
        }

        public static void BindShowNoLocalVideoCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ShowNoLocalVideoCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindShowNoLocalVideoKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "";
            CommandsBase.BindKeyGestureToCommandFromResource(ShowNoLocalVideoCommand, InputGestureTextKey);
        }

        public static void BindShowNoLocalVideoKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ShowNoLocalVideoCommand, theResourceKey);
        }

        public static void BindShowNoLocalVideoKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ShowNoLocalVideoCommand, theInputGestureString);
        }

        #endregion

        #region ShowDefaultLocalVideoCommand

        /// <summary>
        /// Counterpart of ShowNoLocalVideoCommand that requests the DefaultSize display type
        /// through the same event.
        /// </summary>
        static RoutedUICommand _ShowDefaultLocalVideoCommand = new RoutedUICommand("Show Default Local Video", "ShowDefaultLocalVideoCommand", typeof(ConversationCommands));

        public static RoutedUICommand ShowDefaultLocalVideoCommand
        {
            get
            {
                return _ShowDefaultLocalVideoCommand;
            }
        }

        /// <summary>
        /// Default pair: enabled while remote video is active. Executing raises
        /// ChangeLocalVideoDisplayTypeEvent with DefaultSize.
        /// </summary>
        public static void BindShowDefaultLocalVideoCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, ShowDefaultLocalVideoCommand, OnExecutedShowDefaultLocalVideo, OnCanExecuteShowDefaultLocalVideo);
        }

        public static void BindShowDefaultLocalVideoCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, ShowDefaultLocalVideoCommand, OnExecutedShowDefaultLocalVideo, OnCanExecuteShowDefaultLocalVideo);
            CommandsBase.AssignCommandParameterToInputBindings(window, ShowDefaultLocalVideoCommand, keyGestureCommandParameter);
        }

        public static void BindShowDefaultLocalVideoCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ShowDefaultLocalVideoCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindShowDefaultLocalVideoCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ShowDefaultLocalVideoCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, ShowDefaultLocalVideoCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the default-local-video request.
        /// </summary>
        public static void BindShowDefaultLocalVideoCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ShowDefaultLocalVideoCommand, OnExecutedShowDefaultLocalVideo, OnCanExecuteShowDefaultLocalVideo);
        }

        public static void BindShowDefaultLocalVideoCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ShowDefaultLocalVideoCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindShowDefaultLocalVideoKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "";
            CommandsBase.BindKeyGestureToCommandFromResource(ShowDefaultLocalVideoCommand, InputGestureTextKey);
        }

        public static void BindShowDefaultLocalVideoKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ShowDefaultLocalVideoCommand, theResourceKey);
        }

        public static void BindShowDefaultLocalVideoKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ShowDefaultLocalVideoCommand, theInputGestureString);
        }

        #endregion

        #region ShowFullScreenVideoCommand

        /// <summary>
        /// Uses the same enabling rule as the two local-video commands, but raises its own
        /// ShowFullScreenVideoEvent.
        /// </summary>
        static RoutedUICommand _ShowFullScreenVideoCommand = new RoutedUICommand("Show Fullscreen Video", "ShowFullScreenVideoCommand", typeof(ConversationCommands));

        public static RoutedUICommand ShowFullScreenVideoCommand
        {
            get
            {
                return _ShowFullScreenVideoCommand;
            }
        }

        /// <summary>
        /// Default pair: executing raises ShowFullScreenVideoEvent carrying only the conversation.
        /// </summary>
        public static void BindShowFullScreenVideoCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, ShowFullScreenVideoCommand, OnExecutedShowFullScreenVideo, OnCanExecuteShowFullScreenVideo);
        }

        public static void BindShowFullScreenVideoCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, ShowFullScreenVideoCommand, OnExecutedShowFullScreenVideo, OnCanExecuteShowFullScreenVideo);
            CommandsBase.AssignCommandParameterToInputBindings(window, ShowFullScreenVideoCommand, keyGestureCommandParameter);
        }

        public static void BindShowFullScreenVideoCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ShowFullScreenVideoCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindShowFullScreenVideoCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ShowFullScreenVideoCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, ShowFullScreenVideoCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the full-screen request.
        /// </summary>
        public static void BindShowFullScreenVideoCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ShowFullScreenVideoCommand, OnExecutedShowFullScreenVideo, OnCanExecuteShowFullScreenVideo);
        }

        public static void BindShowFullScreenVideoCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ShowFullScreenVideoCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindShowFullScreenVideoKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.ShowFullScreenVideo";
            CommandsBase.BindKeyGestureToCommandFromResource(ShowFullScreenVideoCommand, InputGestureTextKey);
        }

        public static void BindShowFullScreenVideoKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ShowFullScreenVideoCommand, theResourceKey);
        }

        public static void BindShowFullScreenVideoKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ShowFullScreenVideoCommand, theInputGestureString);
        }

        #endregion

        #region OpenVideoSettingsCommand

        /// <summary>
        /// Opens the manager's video settings dialog, parented to the conversation window when one
        /// can be found.
        /// </summary>
        static RoutedUICommand _OpenVideoSettingsCommand = new RoutedUICommand("Open Video Settings", "OpenVideoSettingsCommand", typeof(ConversationCommands));

        public static RoutedUICommand OpenVideoSettingsCommand
        {
            get
            {
                return _OpenVideoSettingsCommand;
            }
        }

        /// <summary>
        /// Enabling needs only a selected video device on the manager. The parameter is used
        /// afterwards, only to look for a parent window for the dialog.
        /// </summary>
        public static void BindOpenVideoSettingsCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, OpenVideoSettingsCommand, OnExecutedOpenVideoSettings, OnCanExecuteOpenVideoSettings);
        }

        public static void BindOpenVideoSettingsCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, OpenVideoSettingsCommand, OnExecutedOpenVideoSettings, OnCanExecuteOpenVideoSettings);
            CommandsBase.AssignCommandParameterToInputBindings(window, OpenVideoSettingsCommand, keyGestureCommandParameter);
        }

        public static void BindOpenVideoSettingsCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, OpenVideoSettingsCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindOpenVideoSettingsCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, OpenVideoSettingsCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, OpenVideoSettingsCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the video settings command.
        /// </summary>
        public static void BindOpenVideoSettingsCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, OpenVideoSettingsCommand, OnExecutedOpenVideoSettings, OnCanExecuteOpenVideoSettings);
        }

        public static void BindOpenVideoSettingsCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, OpenVideoSettingsCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindOpenVideoSettingsKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "";
            CommandsBase.BindKeyGestureToCommandFromResource(OpenVideoSettingsCommand, InputGestureTextKey);
        }

        public static void BindOpenVideoSettingsKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(OpenVideoSettingsCommand, theResourceKey);
        }

        public static void BindOpenVideoSettingsKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(OpenVideoSettingsCommand, theInputGestureString);
        }

        #endregion

        #region StartIM

        /// <summary>
        /// Raises StartInstantMessageEvent with the contacts of all remote participants of the
        /// conversation.
        /// </summary>
        static RoutedUICommand _StartIMCommand = new RoutedUICommand("Start IM this participant", "StartIMCommand", typeof(ConversationCommands));

        public static RoutedUICommand StartIMCommand
        {
            get
            {
                return _StartIMCommand;
            }
        }

        /// <summary>
        /// Enabled when at least one remote participant has an IM-capable contact with a non-empty
        /// URI.
        /// </summary>
        public static void BindStartIMCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, StartIMCommand, OnExecutedStartIM, OnCanExecuteStartIM);
        }

        public static void BindStartIMCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, StartIMCommand, OnExecutedStartIM, OnCanExecuteStartIM);
            CommandsBase.AssignCommandParameterToInputBindings(window, StartIMCommand, keyGestureCommandParameter);
        }

        public static void BindStartIMCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, StartIMCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindStartIMCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, StartIMCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, StartIMCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of start-IM with the default pair.
        /// </summary>
        public static void BindStartIMCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, StartIMCommand, OnExecutedStartIM, OnCanExecuteStartIM);
        }

        public static void BindStartIMCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, StartIMCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindStartIMKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.SendGroupIM";
            CommandsBase.BindKeyGestureToCommandFromResource(StartIMCommand, InputGestureTextKey);
        }

        public static void BindStartIMKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(StartIMCommand, theResourceKey);
        }

        public static void BindStartIMKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(StartIMCommand, theInputGestureString);
        }

        #endregion

        #region StartGroupWebShareCommand

        /// <summary>
        /// Starts a web conference with the conversation's contacts through WebConfInviteManager,
        /// instead of raising an event.
        /// </summary>
        static RoutedUICommand _StartGroupWebShareCommand = new RoutedUICommand("Start Web Share with all participants", "StartGroupWebShareCommand", typeof(ConversationCommands));

        public static RoutedUICommand StartGroupWebShareCommand
        {
            get
            {
                return _StartGroupWebShareCommand;
            }
        }

        /// <summary>
        /// Enabled by the manager's CreateWebConference capability alone. The parameter supplies
        /// the conversation and, through CommandUserData, an optional owner window.
        /// </summary>
        public static void BindStartGroupWebShareCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, StartGroupWebShareCommand, OnExecutedStartGroupWebShare, OnCanExecuteStartGroupWebShare);
        }

        public static void BindStartGroupWebShareCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, StartGroupWebShareCommand, OnExecutedStartGroupWebShare, OnCanExecuteStartGroupWebShare);
            CommandsBase.AssignCommandParameterToInputBindings(window, StartGroupWebShareCommand, keyGestureCommandParameter);
        }

        public static void BindStartGroupWebShareCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, StartGroupWebShareCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindStartGroupWebShareCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, StartGroupWebShareCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, StartGroupWebShareCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the group web share command.
        /// </summary>
        public static void BindStartGroupWebShareCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, StartGroupWebShareCommand, OnExecutedStartGroupWebShare, OnCanExecuteStartGroupWebShare);
        }

        public static void BindStartGroupWebShareCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, StartGroupWebShareCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindStartGroupWebShareKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.InviteGroupToWebShare";
            CommandsBase.BindKeyGestureToCommandFromResource(StartGroupWebShareCommand, InputGestureTextKey);
        }

        public static void BindStartGroupWebShareKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(StartGroupWebShareCommand, theResourceKey);
        }

        public static void BindStartGroupWebShareKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(StartGroupWebShareCommand, theInputGestureString);
        }

        #endregion

        #region ConnectionStatistics

        /// <summary>
        /// Raises ConnectionStatisticsRequestedEvent for an accepted conversation. Its default
        /// handlers are public, unlike the others in this class.
        /// </summary>
        static RoutedUICommand _ConnectionStatisticsCommand = new RoutedUICommand("Conversation Connection Statistics", "ConnectionStatisticsCommand", typeof(ConversationCommands));

        public static RoutedUICommand ConnectionStatisticsCommand
        {
            get
            {
                return _ConnectionStatisticsCommand;
            }
        }

        /// <summary>
        /// Default pair: enabled only when the conversation's AcceptanceState is Accepted.
        /// </summary>
        public static void BindConnectionStatisticsCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, ConnectionStatisticsCommand, OnExecutedConnectionStatistics, OnCanExecuteConnectionStatistics);
        }

        public static void BindConnectionStatisticsCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, ConnectionStatisticsCommand, OnExecutedConnectionStatistics, OnCanExecuteConnectionStatistics);
            CommandsBase.AssignCommandParameterToInputBindings(window, ConnectionStatisticsCommand, keyGestureCommandParameter);
        }

        public static void BindConnectionStatisticsCommandToWindow(Window window,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ConnectionStatisticsCommand, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindConnectionStatisticsCommandToWindow(Window window,
                                                            object keyGestureCommandParameter,
                                                            ExecutedRoutedEventHandler theExecutedHandler,
                                                            CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ConnectionStatisticsCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(window, ConnectionStatisticsCommand, keyGestureCommandParameter);
        }

        /// <summary>
        /// Element-level binding of the statistics request.
        /// </summary>
        public static void BindConnectionStatisticsCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ConnectionStatisticsCommand, OnExecutedConnectionStatistics, OnCanExecuteConnectionStatistics);
        }

        public static void BindConnectionStatisticsCommandToUIElement(UIElement uiElement,
                                                                ExecutedRoutedEventHandler theExecutedHandler,
                                                                CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ConnectionStatisticsCommand, theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Called by the type initializer.
        /// </summary>
        public static void BindConnectionStatisticsKeyGestureToCommandFromResource()
        {
            const string InputGestureTextKey = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.ConnectionStatistics";
            CommandsBase.BindKeyGestureToCommandFromResource(ConnectionStatisticsCommand, InputGestureTextKey);
        }

        public static void BindConnectionStatisticsKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ConnectionStatisticsCommand, theResourceKey);
        }

        public static void BindConnectionStatisticsKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ConnectionStatisticsCommand, theInputGestureString);
        }

        #endregion

        #region Event Handlers

        #region ToggleRoster Event
        /// <summary>
        /// Raised with the sender string "ConversationCommand". The args carry the conversation and
        /// the parameter's CommandUserData.
        /// </summary>
        public static event EventHandler<ToggleConvRosterEventArgs> ToggleConvRosterEvent;
        /// <summary>
        /// Does nothing when no handler is subscribed, so the command then has no visible effect
        /// beyond its log line.
        /// </summary>
        private static void OnToggleConvRoster(ToggleConvRosterEventArgs e)
        {
            if (null != ToggleConvRosterEvent)
                ToggleConvRosterEvent("ConversationCommand", e);
        }

        /// <summary>
        /// True only for a non-null parameter whose conversation has more than one remote
        /// participant. A two-party call (one remote) gives false, and a three-way call (two
        /// remote) gives true.
        /// </summary>
        public static bool CheckToggleRosterCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    if (aConv.RemoteParticipants.Count > 1)
                    {
                        bResult = true;
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// e.Parameter comes from the command source or the gesture binding. Any other type becomes
        /// null through the as-cast and yields CanExecute false.
        /// </summary>
        private static void OnCanExecuteToggleRoster(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckToggleRosterCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        /// <summary>
        /// The capability is checked again here, so the state is read at the moment of execution
        /// rather than taken from the last CanExecute query.
        /// </summary>
        private static void OnExecutedToggleRoster(object sender, ExecutedRoutedEventArgs e)
        {
            // Logging happens before the check, so an attempt is recorded even when the check then
            // fails and nothing is raised.
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckToggleRosterCapability(commandParam))
            {
                // The check guarantees commandParam and its conversation are non-null.
                // CommandUserData is passed through unchanged for the subscriber.
                ToggleConvRosterEventArgs args = new ToggleConvRosterEventArgs(commandParam.CurrentConversation, commandParam.CommandUserData);
                if (null != args)
                {
                    log.Info("Raising the ToggleConvRoster Event");
                    OnToggleConvRoster(args);
                }
                else
                {
                    log.Error("Unable to execute ToggleConvRoster callback");
                }
            }
        }
        #endregion

        #region ToggleKeypad Event
        /// <summary>
        /// Raised with the sender string "ConversationCommand" and the conversation plus
        /// CommandUserData.
        /// </summary>
        public static event EventHandler<ToggleConvKeypadEventArgs> ToggleConvKeypadEvent;
        private static void OnToggleConvKeypad(ToggleConvKeypadEventArgs e)
        {
            if (null != ToggleConvKeypadEvent)
                ToggleConvKeypadEvent("ConversationCommand", e);
        }

        /// <summary>
        /// Null-guards the parameter and conversation, then mirrors the conversation's SendDtmf
        /// capability. A call that cannot send tones disables the keypad toggle.
        /// </summary>
        public static bool CheckToggleKeypadCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    bResult = aConv.Capabilities.SendDtmf;
                }
            }
            return bResult;
        }

        private static void OnCanExecuteToggleKeyPad(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckToggleKeypadCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        /// <summary>
        /// The check runs before the args are built, so the dereferences of commandParam below are
        /// guarded.
        /// </summary>
        private static void OnExecutedToggleKeyPad(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckToggleKeypadCapability(commandParam))
            {
                ToggleConvKeypadEventArgs args = new ToggleConvKeypadEventArgs(commandParam.CurrentConversation, commandParam.CommandUserData);
                if (null != args)
                {
                    log.Info("Raising the ToggleConvKeypad Event");
                    OnToggleConvKeypad(args);
                }
                else
                {
                    log.Error("Unable to execute ToggleConvKeypad callback");
                }
            }
        }
        #endregion


        #region VolumeUp Event

        // Can change output volume if capability is true or env is such that output volume can be changed
        public static bool CheckChangeAudioCapability()
        {
            // Stays false unless the manager reports Mute or Unmute capability.
            bool bResult = false;

            // Both capabilities come from the global conversation manager, not from any single
            // conversation, so the result is the same for every window at a given moment.
            bool bCanMute = ServicesClient.Instance.ConversationManager.Capabilities.Mute;
            bool bCanUnmute = ServicesClient.Instance.ConversationManager.Capabilities.Unmute;

            // Either capability is enough: a manager that can unmute but not mute still enables
            // the volume and mute commands.
            if (bCanMute || bCanUnmute)
            {
                PhoneMode phoneMode = ServicesClient.Instance.ConversationManager.PhoneMode;

                // In desk phone control (CTI) mode this returns false early, regardless of the mute
                // capabilities; the local soft phone is not a CTI mode.
                if (phoneMode == PhoneMode.PhoneControl)
                {
                    return false;
                }

                bResult = true;
            }

            return bResult;
        }
        /// <summary>
        /// Volume up and down share this rule and never read the parameter.
        /// </summary>
        private static void OnCanExecuteVolumeUp(object sender, CanExecuteRoutedEventArgs e)
        {
            bool bEnableVolumeUp = CheckChangeAudioCapability();
            e.CanExecute = bEnableVolumeUp;
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.		
        }

        private static void OnExecutedVolumeUp(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            // Reads the manager's current output volume and writes back the clamped sum. For
            // example, 100 becomes 125, and 240 becomes 255 rather than 265.
            int nOutputVolume = ServicesClient.Instance.ConversationManager.CurrentOutputVolume;
            nOutputVolume += constRateOfChange;
            // The lower clamp applies here only if the manager reported a value below -25, since
            // adding 25 to any value of -25 or more cannot go under 0.
            if (nOutputVolume < constMinimumVolume)
            {
                nOutputVolume = constMinimumVolume;
            }
            else if (nOutputVolume > constMaximumVolume)
            {
                nOutputVolume = constMaximumVolume;
            }

            // Writing the property applies the change. This class raises no event for volume.
            ServicesClient.Instance.ConversationManager.CurrentOutputVolume = nOutputVolume;
        }

        #endregion

        #region VolumeDown Event
        /// <summary>
        /// Shares CheckChangeAudioCapability with volume up.
        /// </summary>
        private static void OnCanExecuteVolumeDown(object sender, CanExecuteRoutedEventArgs e)
        {
            bool bEnableVolumeUp = CheckChangeAudioCapability();
            e.CanExecute = bEnableVolumeUp;
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.		
        }

        private static void OnExecutedVolumeDown(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            // Subtracts one step and clamps before writing back. For example, 100 becomes 75, and
            // 10 becomes 0 instead of -15.
            int nOutputVolume = ServicesClient.Instance.ConversationManager.CurrentOutputVolume;
            nOutputVolume -= constRateOfChange;
            if (nOutputVolume < constMinimumVolume)
            {
                nOutputVolume = constMinimumVolume;
            }
            else if (nOutputVolume > constMaximumVolume)
            {
                // The upper clamp applies here only if the manager reported more than 280, since
                // 280 - 25 = 255.
                nOutputVolume = constMaximumVolume;
            }

            ServicesClient.Instance.ConversationManager.CurrentOutputVolume = nOutputVolume;
        }

        #endregion

        #region ToggleMutedState Event

        /// <summary>
        /// Unlike the bare volume rule, this requires a conversation, because the action mutes that
        /// conversation's local participant. A null parameter or conversation gives false before
        /// the global check runs.
        /// </summary>
        public static bool CheckMuteMicrophoneCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;

            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    bResult = CheckChangeAudioCapability();
                }
            }

            return bResult;
        }

        /// <summary>
        /// A parameter of any type other than ConversationCommandParameter disables mute through
        /// the as-cast.
        /// </summary>
        private static void OnCanExecuteToggleMutedState(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckMuteMicrophoneCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        // Handler for Conversation ToggleMutedState command.
        private static void OnExecutedToggleMutedState(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            // The check guarantees that commandParam and its conversation are non-null, so the
            // dereferences below are guarded.
            if (CheckMuteMicrophoneCapability(commandParam))
            {
                Conversation aConv = commandParam.CurrentConversation;

                // Toggles from the Muted value the local participant reports at this moment. Two
                // quick presses on a muted call therefore unmute it and then mute it again.
                if (aConv.LocalParticipant.Muted)
                {
                    log.Debug("Unmuting Current Call LocalParticipant.Muted being set to false");
                    aConv.LocalParticipant.Muted = false;
                }
                else
                {
                    log.Debug("Muting Current Call LocalParticipant.Muted being set to true");
                    aConv.LocalParticipant.Muted = true;
                }
            }
        }
        #endregion
        #region ConfWithContact Event
        //Event ratain for the Conversation window component
        public static event EventHandler<ConfWithContactRequestedEventArgs> ConfWithContactRequestedEvent;
        /// <summary>
        /// Raised with "ConversationCommand" as sender. Without subscribers the command has no
        /// effect beyond logging.
        /// </summary>
        private static void OnConfWithContactRequested(ConfWithContactRequestedEventArgs e)
        {
            if (null != ConfWithContactRequestedEvent)
                ConfWithContactRequestedEvent("ConversationCommand", e);
        }

        /// <summary>
        /// Allowed only when ParkedDirectoryNumber is null or empty; any non-empty value disables
        /// conferencing for that conversation.
        /// </summary>
        public static bool CheckConferenceWithContactCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    if (string.IsNullOrEmpty(aConv.ParkedDirectoryNumber))
                    {
                        bResult = true;
                    }
                }
            }
            return bResult;
        }

        private static void OnCanExecuteConfWithSelectedContact(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckConferenceWithContactCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        /// <summary>
        /// Raises the event only after the park check passes, passing the conversation and
        /// CommandUserData.
        /// </summary>
        private static void OnExecutedConfWithSelectedContact(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckConferenceWithContactCapability(commandParam))
            {
                ConfWithContactRequestedEventArgs args = new ConfWithContactRequestedEventArgs(commandParam.CurrentConversation, commandParam.CommandUserData);
                if (null != args)
                {
                    log.Info("Raising the ConfWithContactRequested Event");
                    OnConfWithContactRequested(args);
                }
                else
                {
                    log.Error("Unable to execute ConfWithContactRequested callback");
                }
            }
        }
        #endregion
        #region MergeConversations Event

        /// <summary>
        /// Per-conversation rule applied to both sides of MergeConversations. It needs Merge
        /// capability and no consult in progress, and null gives false. QuickConvMerge applies the
        /// same two tests inline.
        /// </summary>
        public static bool CheckConversationMergeCapability(Conversation theConversation)
        {
            bool result = false;
            if (null != theConversation)
            {
                if (theConversation.Capabilities.Merge && !theConversation.ConsultConversationInProgress)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// True only when both conversations pass. A null parameter, or either conversation being
        /// null, gives false.
        /// </summary>
        public static bool CheckMergeCapability(MergeConversationCommandParameter theMergeConvCommandParam)
        {
            bool result = false;
            if (null != theMergeConvCommandParam)
            {
                Conversation targetConv = theMergeConvCommandParam.TargetConversation;
                Conversation destinationConv = theMergeConvCommandParam.DestinationConversation;
                if (CheckConversationMergeCapability(destinationConv) && CheckConversationMergeCapability(targetConv))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the parameter as MergeConversationCommandParameter, so a
        /// ConversationCommandParameter here disables the command.
        /// </summary>
        private static void OnCanExecuteMergeConversations(object sender, CanExecuteRoutedEventArgs e)
        {
            MergeConversationCommandParameter commandParam = e.Parameter as MergeConversationCommandParameter;
            e.CanExecute = CheckMergeCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        /// <summary>
        /// Unlike the other Executed handlers, this one does not call LogUserAction before acting.
        /// </summary>
        private static void OnExecutedMergeConversations(object sender, ExecutedRoutedEventArgs e)
        {
            MergeConversationCommandParameter commandParam = e.Parameter as MergeConversationCommandParameter;

            if (CheckMergeCapability(commandParam))
            {
                try
                {
                    Conversation targetConv = commandParam.TargetConversation;
                    Conversation destinationConv = commandParam.DestinationConversation;
                    if (null != destinationConv && null != targetConv)
                        destinationConv.Merge(targetConv);
                }
                catch (ConversationStateException ex)
                {
                    // Only state and media-type failures are caught and logged at Debug. Any other
                    // exception from Merge propagates to the code that raised the routed event.
                    log.Debug("Error merging conversations:", ex);
                }
                catch (ConversationMediaTypeException ex)
                {
                    log.Debug("Error merging conversations:", ex);
                }
            }
        }

        #endregion
        #region QuickConversationMerge Event

        /// <summary>
        /// Requires a current conversation, and then the rule is exactly two local voice
        /// conversations, each mergeable. For example, three calls, or two calls where one has a
        /// consult in progress, give false.
        /// </summary>
        public static bool CheckQuickMergeCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    if (null != ServicesClient.Instance.ConversationManager.LocalVoiceConversations &&
                        ServicesClient.Instance.ConversationManager.LocalVoiceConversations.Count == 2)
                    {
                        // Sets true for each passing conversation and stops with false at the
                        // first failing one, so the result is true only if both pass.
                        foreach (Conversation conv in ServicesClient.Instance.ConversationManager.LocalVoiceConversations)
                        {
                            if (conv.Capabilities.Merge && !conv.ConsultConversationInProgress)
                            {
                                bResult = true;
                            }
                            else
                            {
                                bResult = false;
                                break;
                            }
                        }
                    }
                }
            }
            return bResult;
        }

        private static void OnCanExecuteQuickConversationMerge(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckQuickMergeCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedQuickConversationMerge(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckQuickMergeCapability(commandParam))
            {
                try
                {
                    // The check guarantees aConv is non-null; the manager's list is read again
                    // below because it may have changed since the check.
                    Conversation aConv = commandParam.CurrentConversation;

                    if (null != aConv)
                    {
                        if (null != ServicesClient.Instance.ConversationManager.LocalVoiceConversations &&
                            ServicesClient.Instance.ConversationManager.LocalVoiceConversations.Count == 2)
                        {
                            Conversation mergeTargetConv = null;
                            // Picks the other call by ConversationId. If the current call is at
                            // index 0 the target is index 1, otherwise the target is index 0.
                            if (ServicesClient.Instance.ConversationManager.LocalVoiceConversations[0].ConversationId == aConv.ConversationId)
                            {
                                mergeTargetConv = ServicesClient.Instance.ConversationManager.LocalVoiceConversations[1];
                            }
                            else
                            {
                                mergeTargetConv = ServicesClient.Instance.ConversationManager.LocalVoiceConversations[0];
                            }
                            if (null != mergeTargetConv)
                            {
                                // Merge is called on the current conversation with the other call
                                // as the target.
                                aConv.Merge(mergeTargetConv);
                            }
                        }
                    }
                }
                catch (ConversationStateException ex)
                {
                    log.Debug("Error sending to Mobile:", ex);
                }
                catch (ConversationMediaTypeException ex)
                {
                    log.Debug("Error sending to Mobile:", ex);
                }
            }
        }
        #endregion
        #region TransferToSelectedContact Event

        /// <summary>
        /// Raised with "ConversationCommand" as sender, carrying the conversation and
        /// CommandUserData.
        /// </summary>
        public static event EventHandler<TransferToContactRequestedEventArgs> TransferToContactRequestedEvent;
        private static void OnTransferToContactRequested(TransferToContactRequestedEventArgs e)
        {
            if (null != TransferToContactRequestedEvent)
                TransferToContactRequestedEvent("ConversationCommand", e);
        }

        /// <summary>
        /// Null-guards, then mirrors the conversation's AttendedTransfer capability.
        /// </summary>
        public static bool CheckAttendedTransferCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    bResult = aConv.Capabilities.AttendedTransfer;
                }
            }
            return bResult;
        }

        private static void OnCanExecuteTransferToSelectedContact(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckAttendedTransferCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        /// <summary>
        /// Only raises the event. Choosing the contact and starting the transfer are left to
        /// subscribers.
        /// </summary>
        private static void OnExecutedTransferToSelectedContact(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckAttendedTransferCapability(commandParam))
            {
                TransferToContactRequestedEventArgs args = new TransferToContactRequestedEventArgs(commandParam.CurrentConversation, commandParam.CommandUserData);
                if (null != args)
                {
                    log.Info("Raising the TransferToContactRequested Event");
                    OnTransferToContactRequested(args);
                }
                else
                {
                    log.Error("Unable to execute TransferToContactRequested callback");
                }
            }
        }
        #endregion
        #region TransferToRemoteDest Event
        /// <summary>
        /// Null-guards, then mirrors the conversation's SendToMobile capability.
        /// </summary>
        public static bool CheckSendToMobileCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    bResult = aConv.Capabilities.SendToMobile;
                }
            }
            return bResult;
        }

        private static void OnCanExecuteTransferToRemoteDest(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckSendToMobileCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedTransferToRemoteDest(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckSendToMobileCapability(commandParam))
            {
                try
                {
                    Conversation aConv = commandParam.CurrentConversation;
                    // The check ensures aConv is non-null. State and media-type exceptions are
                    // caught below; others propagate.
                    aConv.SendToMobile();
                }
                catch (ConversationStateException ex)
                {
                    log.Debug("Error sending to Mobile:", ex);
                }
                catch (ConversationMediaTypeException ex)
                {
                    log.Debug("Error sending to Mobile:", ex);
                }
            }
        }


        #endregion
        #region CompleteInProgressTransfer Event

        /// <summary>
        /// Null-guards, then mirrors the conversation's CompleteAttendedTransfer capability.
        /// </summary>
        public static bool CheckCompleteAttendedTransferCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    bResult = aConv.Capabilities.CompleteAttendedTransfer;
                }
            }
            return bResult;
        }

        private static void OnCanExecuteCompleteInProgressTransfer(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckCompleteAttendedTransferCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedCompleteInProgressTransfer(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckCompleteAttendedTransferCapability(commandParam))
            {
                try
                {
                    Conversation aConv = commandParam.CurrentConversation;
                    log.Debug("Completing Transfer");
                    // Four specific exception types are caught and logged with their own message
                    // at Debug. Any other exception propagates.
                    aConv.CompleteTransfer();
                }
                catch (InvalidTransferOperationException ex)
                {
                    log.Debug(ex.Message, ex);
                }
                catch (ConversationStateException ex)
                {
                    log.Debug(ex.Message, ex);
                }
                catch (ConversationAcceptanceStateException ex)
                {
                    log.Debug(ex.Message, ex);
                }
                catch (ConversationMediaTypeException ex)
                {
                    log.Debug(ex.Message, ex);
                }
            }
        }
        #endregion
        #region ParkCall Event

        /// <summary>
        /// Null-guards, then mirrors the conversation's Park capability.
        /// </summary>
        public static bool CheckParkCallCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    bResult = aConv.Capabilities.Park;
                }
            }
            return bResult;
        }

        private static void OnCanExecuteParkCall(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckParkCallCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedParkCall(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckParkCallCapability(commandParam))
            {
                try
                {
                    Conversation aConv = commandParam.CurrentConversation;
                    // State, acceptance-state and media-type exceptions are logged at Debug and
                    // swallowed, so a failed park leaves the call as it was without any error
                    // shown from here.
                    aConv.Park();
                }
                catch (ConversationStateException ex)
                {
                    log.Debug(ex.Message, ex);
                }
                catch (ConversationAcceptanceStateException ex)
                {
                    log.Debug(ex.Message, ex);
                }
                catch (ConversationMediaTypeException ex)
                {
                    log.Debug(ex.Message, ex);
                }
            }
        }
        #endregion
        #region HoldResumeToggle Event

        /// <summary>
        /// Passes when either Hold or Resume is allowed; which one applies is decided at execution
        /// from the current OnHold value.
        /// </summary>
        public static bool CheckHoldResumeCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    bool bCanHold = aConv.Capabilities.Hold;
                    bool bCanResume = aConv.Capabilities.Resume;

                    if (bCanHold || bCanResume)
                    {
                        bResult = true;
                    }
                }
            }
            return bResult;
        }
        private static void OnCanExecuteHoldResumeCall(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckHoldResumeCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedHoldResumeCall(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckHoldResumeCapability(commandParam))
            {
                Conversation aConv = commandParam.CurrentConversation;
                string strKey = commandParam.CommandSourceHint;

                // Resumes a held call only if Resume is allowed, and holds an active call only if
                // Hold is allowed. For a held call with Resume false but Hold true, the check
                // passes yet neither branch runs.
                if (aConv.OnHold && aConv.Capabilities.Resume)
                {
                    log.Debug("Resuming Current Call OnHold being set to false");
                    aConv.OnHold = false;
                }
                else if (aConv.OnHold == false && aConv.Capabilities.Hold)
                {
                    log.Debug("Holding Current Call OnHold being set to true");
                    aConv.OnHold = true;
                }
            }
        }
        #endregion
        #region EndCall Event

        /// <summary>
        /// Null-guards, then mirrors the conversation's End capability.
        /// </summary>
        public static bool CheckEndCallCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    bResult = aConv.Capabilities.End;
                }
            }
            return bResult;
        }

        private static void OnCanExecuteEndCall(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckEndCallCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedEndCall(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckEndCallCapability(commandParam))
            {
                //End Call of Consult Conversation
                Conversation aConv = commandParam.CurrentConversation;
                // The consult leg of an attended transfer (AttendedTransferFrom): ending it
                // cancels the transfer instead of ending the call.
                if (aConv.Association.Type == ConversationAssociationType.AttendedTransferFrom)
                {
                    try
                    {
                        // Failures of the four caught types are logged at Debug and swallowed,
                        // leaving the transfer in its current state.
                        aConv.CancelTransfer();
                    }
                    catch (ConversationStateException ex)
                    {
                        log.Debug("Unable to Cancel Transfer", ex);
                    }
                    catch (ConversationAcceptanceStateException ex)
                    {
                        log.Debug("Unable to Cancel Transfer", ex);
                    }
                    catch (ConversationMediaTypeException ex)
                    {
                        log.Debug("Unable to Cancel Transfer", ex);
                    }
                    catch (InvalidTransferOperationException ex)
                    {
                        log.Debug("Unable to Cancel Transfer", ex);
                    }
                }
                else //Normal Call
                {
                    try
                    {
                        log.Debug("Ending Conversation");
                        // Only ServicesClientException is caught, and it is logged at Error. Other
                        // exception types from End propagate.
                        aConv.End();
                    }
                    catch (ServicesClientException ex)
                    {
                        log.Error("cannot end conversation", ex);
                    }
                }
            }
        }
        #endregion
        #region AddRemoveVideo Event

        /// <summary>
        /// Passes when video can be added and is absent, or can be removed and is present, and only
        /// while the call is not on hold. For example, a held video call gives false even with
        /// RemoveVideo true.
        /// </summary>
        public static bool CheckAddRemoveVideoCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    if ((aConv.Capabilities.AddVideo && !aConv.CurrentMediaTypes.Contains(MediaType.Video)) ||
                        (aConv.Capabilities.RemoveVideo && aConv.CurrentMediaTypes.Contains(MediaType.Video)))
                    {
                        if (!aConv.OnHold)
                        {
                            bResult = true;
                        }
                    }
                }
            }
            return bResult;
        }

        private static void OnCanExecuteAddRemoveVideo(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckAddRemoveVideoCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedAddRemoveVideo(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckAddRemoveVideoCapability(commandParam))
            {
                try
                {
                    Conversation aConv = commandParam.CurrentConversation;

                    // The direction is chosen by the RemoveVideo capability alone;
                    // CurrentMediaTypes is not consulted here.
                    if (aConv.Capabilities.RemoveVideo)
                    {
                        log.Debug("Removing Video From Conversation");
                        aConv.removeVideo();
                    }
                    else
                    {
                        log.Debug("Adding Video To Conversation");
                        aConv.AddVideo();
                    }
                }
                catch (ConversationStateException ex)
                {
                    log.Debug(ex.Message, ex);
                }
                catch (ConversationAcceptanceStateException ex)
                {
                    log.Debug(ex.Message, ex);
                }
                catch (ConversationMediaTypeException ex)
                {
                    log.Debug(ex.Message, ex);
                }
            }
        }
        #endregion
        #region ToggleVideoPause Event

        /// <summary>
        /// Combines the manager's global MuteVideo/UnmuteVideo capabilities with the conversation's
        /// LocalVideoActive flag. A call whose local video is not running cannot be paused, even if
        /// the manager allows it.
        /// </summary>
        public static bool CheckVideoPauseCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    bool canMuteVideo = ServicesClient.Instance.ConversationManager.Capabilities.MuteVideo;
                    bool canUnmuteVideo = ServicesClient.Instance.ConversationManager.Capabilities.UnmuteVideo;

                    if (canMuteVideo || canUnmuteVideo)
                    {
                        if (aConv.LocalVideoActive)
                        {
                            bResult = true;
                        }
                    }
                }
            }
            return bResult;
        }

        private static void OnCanExecuteToggleVideoPause(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckVideoPauseCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedToggleVideoPause(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckVideoPauseCapability(commandParam))
            {
                Conversation aConv = commandParam.CurrentConversation;

                // The current paused state is read from Capabilities.VideoMuted: true calls
                // UnmuteVideo, and false calls MuteVideo.
                if (aConv.Capabilities.VideoMuted)
                {
                    aConv.UnmuteVideo();
                }
                else
                {
                    aConv.MuteVideo();
                }
            }
        }
        #endregion
        #region ChangeVideoView Event

        /// <summary>
        /// Shared by the no-local-video, default-local-video and full-screen commands. All three
        /// are enabled exactly while the conversation's remote video is active.
        /// </summary>
        public static bool CheckChangeVideoViewCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv)
                {
                    bResult = aConv.RemoteVideoActive;
                }
            }
            return bResult;
        }
        #region ShowNoLocalVideo Event

        //Event ratain for the Conversation window component
        public static event EventHandler<ChangeLocalVideoDisplayTypeEventArgs> ChangeLocalVideoDisplayTypeEvent;
        /// <summary>
        /// One event serves both local-video commands; subscribers tell them apart by the display
        /// type in the args.
        /// </summary>
        private static void OnChangeLocalVideoDisplayType(ChangeLocalVideoDisplayTypeEventArgs e)
        {
            if (null != ChangeLocalVideoDisplayTypeEvent)
                ChangeLocalVideoDisplayTypeEvent("ConversationCommand", e);
        }

        private static void OnCanExecuteShowNoLocalVideo(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckChangeVideoViewCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedShowNoLocalVideo(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckChangeVideoViewCapability(commandParam))
            {
                // Requests the NotShowing display type. The subscriber, not this class, changes
                // the view.
                ChangeLocalVideoDisplayTypeEventArgs args = new ChangeLocalVideoDisplayTypeEventArgs(commandParam.CurrentConversation, LocalVideoDisplayType.NotShowing);
                if (null != args)
                {
                    log.Info("Raising the ChangeLocalVideoDisplayType(None) Event");
                    OnChangeLocalVideoDisplayType(args);
                }
                else
                {
                    log.Error("Unable to execute ChangeLocalVideoDisplayType(None) callback");
                }
            }
        }
        #endregion
        #region ShowDefaultLocalVideo Event

        private static void OnCanExecuteShowDefaultLocalVideo(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckChangeVideoViewCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedShowDefaultLocalVideo(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckChangeVideoViewCapability(commandParam))
            {
                // Requests the DefaultSize display type through the same event as the
                // no-local-video command.
                ChangeLocalVideoDisplayTypeEventArgs args = new ChangeLocalVideoDisplayTypeEventArgs(commandParam.CurrentConversation, LocalVideoDisplayType.DefaultSize);
                if (null != args)
                {
                    log.Info("Raising the ChangeLocalVideoDisplayType(Default) Event");
                    OnChangeLocalVideoDisplayType(args);
                }
                else
                {
                    log.Error("Unable to execute ChangeLocalVideoDisplayType(Default) callback");
                }
            }
        }
        #endregion
        #region ShowFullScreenVideo Event

        //Event ratain for the Conversation window component
        public static event EventHandler<ShowFullScreenVideoEventArgs> ShowFullScreenVideoEvent;
        /// <summary>
        /// Raised with "ConversationCommand" as sender and only the conversation in the args.
        /// </summary>
        private static void OnShowFullScreenVideo(ShowFullScreenVideoEventArgs e)
        {
            if (null != ShowFullScreenVideoEvent)
                ShowFullScreenVideoEvent("ConversationCommand", e);
        }

        private static void OnCanExecuteShowFullScreenVideo(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckChangeVideoViewCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedShowFullScreenVideo(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckChangeVideoViewCapability(commandParam))
            {
                // Unlike most events here, CommandUserData is not passed on.
                ShowFullScreenVideoEventArgs args = new ShowFullScreenVideoEventArgs(commandParam.CurrentConversation);
                if (null != args)
                {
                    log.Info("Raising the ShowFullScreenVideo Event");
                    OnShowFullScreenVideo(args);
                }
                else
                {
                    log.Error("Unable to execute ShowFullScreenVideo callback");
                }
            }
        }
        #endregion
        #region OpenVideoSettings Event

        /// <summary>
        /// Depends only on whether the manager has a selected video device; the command parameter
        /// plays no part in enabling.
        /// </summary>
        public static bool CheckOpenVideoSettingsCapability()
        {
            bool bResult = false;
            {
                if (null != ServicesClient.Instance.ConversationManager.SelectedVideoDevice)
                {
                    bResult = true;
                }
            }
            return bResult;
        }

        private static void OnCanExecuteOpenVideoSettings(object sender, CanExecuteRoutedEventArgs e)
        {
            // The parameter is not read here, so this command can be enabled with no conversation
            // at all.
            e.CanExecute = CheckOpenVideoSettingsCapability();
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedOpenVideoSettings(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckOpenVideoSettingsCapability())
            {
                if(null == commandParam) //Safety to protect if we ever find where the command param can be null
                {
                    log.Warn("OnExecutedOpenVideoSettings had a null conversation parameter. This should never happen.");
                    // Opens the dialog anyway, with 0 in the window-handle position, which the
                    // later log messages describe as having no parent.
                    ServicesClient.Instance.ConversationManager.ShowVideoSettingsDialog(null, 0, 0, 0);
                    return;
                }

                MultipleConversationWindow convWindow = null;
                // Searches all open application windows for the conversation window showing this
                // conversation. The first match decides the parent, and the method returns.
                foreach (Window window in Application.Current.Windows)
                {
                    convWindow = window as MultipleConversationWindow;

                    if (null != convWindow)
                    {
                        // Compares the window's selected conversation with the parameter's
                        // conversation using ==.
                        if (convWindow.CurrentSelectedConversation == commandParam.CurrentConversation)
                        {
                            // A window with no presentation source has no native handle to offer,
                            // so the dialog then opens with no parent.
                            if (PresentationSource.FromVisual(convWindow) != null)
                            {
                                // With a video control present, the handle is the local video's
                                // when a local video exists and the remote video's otherwise. If
                                // the control has no remote video, it stays 0. Without a video
                                // control, the window's own handle is used.
                                int hwnd = 0;
                                if(null != convWindow.VideoControl)
                                {
                                    if(null != convWindow.VideoControl.RemoteVideo)
                                    {
                                        if(null != convWindow.VideoControl.LocalVideo)
                                        {
                                            hwnd = convWindow.VideoControl.LocalVideo.VideoHwnd;
                                        }
                                        else
                                        {
                                            hwnd = convWindow.VideoControl.RemoteVideo.VideoHwnd;
                                        }
                                    }
                                }
                                else
                                {
                                    // The presentation source of a shown WPF window is an
                                    // HwndSource, so this cast yields the window's native handle,
                                    // converted to int.
                                    hwnd = (PresentationSource.FromVisual(convWindow) as HwndSource).Handle.ToInt32();
                                }

                                log.Debug("OnExecutedOpenVideoSettings found the main conversation and obtained the hwnd. Opening video settings with parent.");
                                ServicesClient.Instance.ConversationManager.ShowVideoSettingsDialog(null, hwnd, 0, 0);
                            }
                            else
                            {
                                log.Debug("OnExecutedOpenVideoSettings found the main conversation window but could not obtain the hwnd. Opening video settings with no parent.");
                                ServicesClient.Instance.ConversationManager.ShowVideoSettingsDialog(null, 0, 0, 0);
                            }
                            return;
                        }
                    }
                }
                // Reached only when no open window is a conversation window showing this
                // conversation.
                log.Debug("OnExecutedOpenVideoSettings was unable to find the main conversation window. Opening video settings with no parent.");
                ServicesClient.Instance.ConversationManager.ShowVideoSettingsDialog(null, 0, 0, 0);
            }
        }

        #endregion
        #endregion
        #region StartIM Event
        //Event ratain for the Conversation window component
        public static event EventHandler<StartInstantMessageEventArgs> StartInstantMessageEvent;
        /// <summary>
        /// Raised with "ConversationCommand" as sender and the contact array in the args.
        /// </summary>
        private static void OnStartInstantMessage(StartInstantMessageEventArgs e)
        {
            if (null != StartInstantMessageEvent)
                StartInstantMessageEvent("ConversationCommand", e);
        }


        /// <summary>
        /// True once any remote participant has a non-null contact with a non-empty URI and
        /// InstantMessaging capability. The loop stops at the first such participant; for example,
        /// two participants where only the second is IM-capable give true.
        /// </summary>
        public static bool CheckSendIMCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam)
            {
                Conversation aConv = theConvCommandParam.CurrentConversation;
                if (null != aConv && aConv.RemoteParticipants.Count >= 1)
                {
                    foreach (Participant aParticipant in aConv.RemoteParticipants)
                    {
                        if (null != aParticipant && null != aParticipant.Contact && !string.IsNullOrEmpty(aParticipant.Contact.Uri) && null != aParticipant.Contact.Capabilities && aParticipant.Contact.Capabilities.InstantMessaging)
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }
            return bResult;
        }

        /// <summary>
        /// Returns null for a null or empty participant list rather than an empty list, and
        /// theConversation itself must be non-null. Participants that are null or lack a contact
        /// are skipped with a Debug log, so three participants where one lacks a contact give a
        /// two-item list.
        /// </summary>
        public static List<Contact> CreateRawListOfContactsFromConversation(Conversation theConversation)
        {
            List<Contact> rawContactsList = null;
            if (null != theConversation.RemoteParticipants && theConversation.RemoteParticipants.Count > 0)
            {
                rawContactsList = new List<Contact>();
                if (null != rawContactsList)
                {
                    for (int index = 0; index < theConversation.RemoteParticipants.Count; index++)
                    {
                        Participant tempParticipant = theConversation.RemoteParticipants[index];
                        if (null != tempParticipant)
                        {
                            if (null != tempParticipant.Contact)
                            {
                                rawContactsList.Add(tempParticipant.Contact);
                            }
                            else
                            {
                                log.Debug("Remote participant [" + tempParticipant + "] does not contain a contact object");
                            }
                        }
                        else
                        {
                            log.Debug("Remote participant found in list is null");
                        }
                    }
                }
            }
            return rawContactsList;
        }

        private static void OnCanExecuteStartIM(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckSendIMCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedStartIM(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckSendIMCapability(commandParam))
            {
                Conversation aConv = commandParam.CurrentConversation;

                // The list holds every remote contact, not only the IM-capable one the check
                // found. When the participant list has not changed since the check, the list is
                // non-null and non-empty.
                List<Contact> rawContactsList = CreateRawListOfContactsFromConversation(aConv);

                if (null != rawContactsList)
                {
                    // The contacts are passed as an array copy of the list, and CommandUserData is
                    // passed through.
                    StartInstantMessageEventArgs args = new StartInstantMessageEventArgs(rawContactsList.ToArray(), string.Empty, commandParam.CommandUserData);
                    if (null != args)
                    {
                        log.Info("Raising the Conversation StartInstantMessage Event");
                        OnStartInstantMessage(args);
                    }
                    else
                    {
                        log.Error("Unable to execute Conversation StartInstantMessage callback");
                    }
                }
                else
                {
                    log.Debug("Cannot access remote participants - Conversation.RemoteParticipants is null or empty.");
                    log.Error("Cannot start an Instant Message - no Remote Participant could be found");
                }
            }
        }
        #endregion
        #region StartGroupWebShare Event
        /// <summary>
        /// The parameter is not examined; the rule is the manager's CreateWebConference capability
        /// alone.
        /// </summary>
        public static bool CheckStartGroupWebShareCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (ServicesClient.Instance.ConversationManager.Capabilities.CreateWebConference)
            {
                bResult = true;
            }
            return bResult;
        }

        private static void OnCanExecuteStartGroupWebShare(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckStartGroupWebShareCapability(commandParam);
            e.Handled = true;  // Once the CanExecute handler has finished executing and the result is true or false, 
            // Other CanExecute handlers are skipped.
        }

        private static void OnExecutedStartGroupWebShare(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;

            if (CheckStartGroupWebShareCapability(commandParam))
            {
                Conversation aConv = commandParam.CurrentConversation;

                // This null test is the only guard on the conversation, because the check above
                // does not look at it.
                if (null != aConv)
                {
                    // CommandUserData is converted with as, so a value that is not a Window
                    // becomes null in the invite data.
                    ConversationWebConfInviteUserData inviteUserData = new ConversationWebConfInviteUserData(aConv, commandParam.CommandUserData as Window);
                    // Invites every contact that GetContacts returns, through the shared
                    // WebConfInviteManager instance.
                    WebConfInviteManager.Instance.CreateWebConference(aConv.GetContacts(), inviteUserData);
                }
            }
        }
        #endregion
        #region ConnectionStatistics Event

        //Event ratain for the Conversation window component
        public static event EventHandler ConnectionStatisticsRequestedEvent;
        /// <summary>
        /// Raised with null EventArgs, so subscribers receive no conversation in the arguments.
        /// </summary>
        private static void OnConnectionStatisticsRequested()
        {
            if (null != ConnectionStatisticsRequestedEvent)
                ConnectionStatisticsRequestedEvent("ConversationCommand", null);
        }

        /// <summary>
        /// True only for a conversation whose AcceptanceState is Accepted. Any other acceptance
        /// state, a null parameter or a null conversation gives false.
        /// </summary>
        public static bool CheckConnectionStatisticsCapability(ConversationCommandParameter theConvCommandParam)
        {
            bool bResult = false;
            if (null != theConvCommandParam && null != theConvCommandParam.CurrentConversation && theConvCommandParam.CurrentConversation.AcceptanceState == ConversationAcceptanceState.Accepted)
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Public, unlike the other default handlers, so other code can attach it directly.
        /// </summary>
        public static void OnCanExecuteConnectionStatistics(object sender, CanExecuteRoutedEventArgs e)
        {
            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            e.CanExecute = CheckConnectionStatisticsCapability(commandParam);
            e.Handled = true;
        }

        public static void OnExecutedConnectionStatistics(object sender, ExecutedRoutedEventArgs e)
        {
            LogUserAction(e);

            ConversationCommandParameter commandParam = e.Parameter as ConversationCommandParameter;
            if (CheckConnectionStatisticsCapability(commandParam))
            {
                Conversation aConv = commandParam.CurrentConversation;
                // The check already ensured a conversation; the event is then raised with no data
                // about it.
                if (null != aConv)
                {
                    OnConnectionStatisticsRequested();
                }
            }
        }
        #endregion

        #region LogUserAction

        /// <summary>
        /// Writes one Info line per executed command. For example, ParkCallCommand fired with no
        /// source hint gives: USER ACTION[&lt;conversation ToString&gt;] - "Park Call" Unknown
        /// Source Clicked.
        /// </summary>
        public static void LogUserAction(ExecutedRoutedEventArgs routedEventArgs)
        {
            if (null != routedEventArgs)
            {
                // These are direct casts, not as-casts. Parameter must be a
                // ConversationCommandParameter or null, and Command must be a RoutedUICommand or
                // null; otherwise InvalidCastException is thrown before anything is logged.
                ConversationCommandParameter commandParam = (ConversationCommandParameter)routedEventArgs.Parameter;
                RoutedUICommand commandThatFired = (RoutedUICommand)routedEventArgs.Command;

                // Default labels, each kept when the matching piece of information is missing.
                string conversationName = @"Unknown Conversation";
                string commandThatFiredName = @"Unknown Action";
                string commandSourceName = @"Unknown Source";

                // Prefers the command's Text and uses Name only when Text is null or empty.
                if (null != commandThatFired)
                {
                    if (!string.IsNullOrEmpty(commandThatFired.Text))
                    {
                        commandThatFiredName = commandThatFired.Text;
                    }
                    else if (!string.IsNullOrEmpty(commandThatFired.Name))
                    {
                        commandThatFiredName = commandThatFired.Name;
                    }
                }

                if (null != commandParam)
                {
                    if (null != commandParam.CurrentConversation)
                    {
                        // An empty ToString result falls back to the default conversation label.
                        conversationName = commandParam.CurrentConversation.ToString();
                        if (string.IsNullOrEmpty(conversationName))
                        {
                            conversationName = @"Unknown Conversation";
                        }
                    }
                    // CommandSourceHint names the control or gesture that fired the command. When
                    // it is absent, the line says Unknown Source.
                    if (!string.IsNullOrEmpty(commandParam.CommandSourceHint))
                    {
                        commandSourceName = commandParam.CommandSourceHint;
                    }
                }
                // Quotes the command name, so names containing spaces stay readable in the log.
                log.InfoFormat("USER ACTION[{0}] - \"{1}\" {2} Clicked", conversationName, commandThatFiredName, commandSourceName);
            }
        }

        #endregion
        #endregion Event Handlers


    }
}
