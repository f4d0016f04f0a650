/*
 * Defines five routed UI commands for the inline voicemail player, plus the helpers that attach
 * them to a UI element. Each Bind method passes its command to BindCommandToUIElement, which
 * registers the handlers and assigns the supplied parameter to the element's input bindings for
 * that command. Callers supply their own handlers for four of the commands. Stop uses the handlers
 * defined here, which act on the first event of a CommunicationEventCommandParameter. The Check
 * methods decide availability from the voicemail and its player state, and LogUserAction writes
 * one INFO line per executed command that reaches it.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using log4net;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Commands
{
    // Define a static class to hold the commands of the inline voicemail player of the history lists
    public static class CommunicationEventCommands
    {
        /// <summary>
        /// GetCurrentMethod here is the type's static initializer, so DeclaringType yields this
        /// class as the logger name.
        /// </summary>
        static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The first argument is the command's Text, which LogUserAction logs. The second is its
        /// Name, and the owner type is this class.
        /// </summary>
        static RoutedUICommand _PlayPauseToggleCommand = new RoutedUICommand("Play or Pause Voicemail", "PlayPauseToggleCommand", typeof(CommunicationEventCommands));
        static RoutedUICommand _SkipBackwardsByTimeCommand = new RoutedUICommand("Skip Backwards", "SkipBackwardsByTimeCommand", typeof(CommunicationEventCommands));
        static RoutedUICommand _SkipForwardsByTimeCommand = new RoutedUICommand("Skip Forwards", "SkipForwardsByTimeCommand", typeof(CommunicationEventCommands));
        static RoutedUICommand _StopCommand = new RoutedUICommand("Stop Voicemail", "StopCommand", typeof(CommunicationEventCommands));
        static RoutedUICommand _ClosePlayerCommand = new RoutedUICommand("Close Voicemail Player", "ClosePlayerCommand", typeof(CommunicationEventCommands));

        #region Bindings

        public static void BindPlayPauseToggleCommandToUIElement(UIElement uiElement,
                                                                 object keyGestureCommandParameter,
                                                                 ExecutedRoutedEventHandler theExecutedHandler,
                                                                 CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            BindCommandToUIElement(uiElement, _PlayPauseToggleCommand, keyGestureCommandParameter, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindSkipBackwardsByTimeCommandToUIElement(UIElement uiElement,
                                                                     object keyGestureCommandParameter,
                                                                     ExecutedRoutedEventHandler theExecutedHandler,
                                                                     CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            BindCommandToUIElement(uiElement, _SkipBackwardsByTimeCommand, keyGestureCommandParameter, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindSkipForwardsByTimeCommandToUIElement(UIElement uiElement,
                                                                    object keyGestureCommandParameter,
                                                                    ExecutedRoutedEventHandler theExecutedHandler,
                                                                    CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            BindCommandToUIElement(uiElement, _SkipForwardsByTimeCommand, keyGestureCommandParameter, theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindStopCommandToUIElement(UIElement uiElement, object keyGestureCommandParameter)
        {
            BindCommandToUIElement(uiElement, _StopCommand, keyGestureCommandParameter, OnExecutedStop, OnCanExecuteStop);
        }

        public static void BindClosePlayerCommandToUIElement(UIElement uiElement,
                                                             object keyGestureCommandParameter,
                                                             ExecutedRoutedEventHandler theExecutedHandler,
                                                             CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            BindCommandToUIElement(uiElement, _ClosePlayerCommand, keyGestureCommandParameter, theExecutedHandler, theCanExecuteHandler);
        }

        private static void BindCommandToUIElement(UIElement uiElement,
                                                   RoutedCommand theCommand,
                                                   object keyGestureCommandParameter,
                                                   ExecutedRoutedEventHandler theExecutedHandler,
                                                   CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, theCommand, theExecutedHandler, theCanExecuteHandler);
            CommandsBase.AssignCommandParameterToInputBindings(uiElement, theCommand, keyGestureCommandParameter);
        }

        #endregion

        #region Capabilities

        /// <summary>
        /// Play/pause needs a parameter whose first event is a voicemail.
        /// </summary>
        public static bool CheckPlayPauseCapability(CommunicationEventCommandParameter theCommandParam)
        {
            // Each condition guards the next, so a null parameter, a null or empty event array, or
            // a first event of another type all give false. Events after the first are never
            // examined.
            return theCommandParam != null
                && theCommandParam.CurrentCommunicationEvents != null
                && theCommandParam.CurrentCommunicationEvents.Length > 0
                && theCommandParam.CurrentCommunicationEvents[0] is VoiceMailEvent;
        }

        /// <summary>
        /// Skipping is offered only while the voicemail is playing or paused, so a stopped or null
        /// voicemail disables both skip commands.
        /// </summary>
        public static bool CheckSkipBackwardsByTimeCapability(VoiceMailEvent theVoicemail)
        {
            return IsPlayingOrPaused(theVoicemail);
        }

        public static bool CheckSkipForwardsByTimeCapability(VoiceMailEvent theVoicemail)
        {
            return IsPlayingOrPaused(theVoicemail);
        }

        /// <summary>
        /// The player can be closed whenever a voicemail is loaded in it.
        /// </summary>
        public static bool CheckClosePlayerCapability(VoiceMailEvent theVoicemail)
        {
            return theVoicemail != null;
        }

        private static bool IsPlayingOrPaused(VoiceMailEvent theVoicemail)
        {
            // Only Playing and Paused count; every other player state, and a null voicemail, gives
            // false.
            return theVoicemail != null
                && (theVoicemail.PlayerState == VoiceMailEvent.MessagePlayerState.Playing
                    || theVoicemail.PlayerState == VoiceMailEvent.MessagePlayerState.Paused);
        }

        #endregion

        #region Stop

        private static void OnCanExecuteStop(object sender, CanExecuteRoutedEventArgs e)
        {
            CommunicationEventCommandParameter commandParam = e.Parameter as CommunicationEventCommandParameter;
            // CheckPlayPauseCapability runs first and short-circuits, so the cast and the index
            // into the array happen only once a first event that is a VoiceMailEvent is known to
            // exist. Stop is therefore enabled only while that voicemail is playing or paused.
            e.CanExecute = CheckPlayPauseCapability(commandParam)
                && IsPlayingOrPaused((VoiceMailEvent)commandParam.CurrentCommunicationEvents[0]);
            // Setting Handled stops the CanExecute query from routing on past this binding.
            e.Handled = true;
        }

        private static void OnExecutedStop(object sender, ExecutedRoutedEventArgs e)
        {
            // The action is logged before the checks, so a Stop that ends up doing nothing,
            // because the voicemail is already stopped, is still logged.
            LogUserAction(e);

            CommunicationEventCommandParameter commandParam = e.Parameter as CommunicationEventCommandParameter;
            // The checks of OnCanExecuteStop are repeated here, so execution does nothing if the
            // parameter or player state no longer allows a stop.
            if (CheckPlayPauseCapability(commandParam))
            {
                VoiceMailEvent voicemail = (VoiceMailEvent)commandParam.CurrentCommunicationEvents[0];
                if (IsPlayingOrPaused(voicemail))
                {
                    voicemail.StopMessage();
                }
            }
        }

        #endregion

        public static void LogUserAction(ExecutedRoutedEventArgs routedEventArgs)
        {
            // A null argument writes no log line.
            if (null != routedEventArgs)
            {
                CommunicationEventCommandParameter commandParam = routedEventArgs.Parameter as CommunicationEventCommandParameter;
                RoutedUICommand commandThatFired = routedEventArgs.Command as RoutedUICommand;

                // Missing or empty command text and source hint fall back to these placeholders.
                // For example, a Stop fired with no parameter logs USER ACTION - "Stop Voicemail"
                // Unknown Source Clicked.
                string commandThatFiredName = @"Unknown Action";
                string commandSourceName = @"Unknown Source";

                if (null != commandThatFired && !string.IsNullOrEmpty(commandThatFired.Text))
                {
                    commandThatFiredName = commandThatFired.Text;
                }

                if (null != commandParam && !string.IsNullOrEmpty(commandParam.CommandSourceHint))
                {
                    commandSourceName = commandParam.CommandSourceHint;
                }
                log.InfoFormat("USER ACTION - \"{0}\" {1} Clicked", commandThatFiredName, commandSourceName);
            }
        }
    }
}
