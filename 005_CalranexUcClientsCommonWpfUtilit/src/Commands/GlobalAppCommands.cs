/*
 * Wires the built-in WPF Help command to windows or UI elements and turns its execution into a
 * static OpenHelpEvent that the rest of the application subscribes to. Each Bind overload
 * registers a pair of executed and can-execute handlers through CommandsBase, either the defaults
 * defined here or ones the caller supplies. The window overloads that take a parameter then attach
 * it to the window's input bindings for Help. When the default executed handler runs, it builds an
 * OpenHelpEventArgs and raises the event, and the default can-execute handler always enables the
 * command.
 */
using System;
using System.Windows;
using System.Windows.Input;
using log4net;
using Calranex.Uc.Clients.Common.WpfUtilities.Events;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Commands
{
    public static class GlobalAppCommands
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ConversationCommands));

        /// <summary>
        /// The static constructor runs once, before the first access to any static member, so the
        /// gesture-binding step comes before every Bind call and event subscription.
        /// </summary>
        static GlobalAppCommands()
        {
            BindAllKeyGesturesToTheirRespectiveCommands();
        }

        private static void BindAllKeyGesturesToTheirRespectiveCommands()
        {

        }        

        #region Help

        public static void BindOpenHelpCommandToWindow(Window window)
        {
            CommandsBase.BindCommandToWindow(window, ApplicationCommands.Help,
                                          new ExecutedRoutedEventHandler(OnExecutedOpenHelpTopics),
                                          new CanExecuteRoutedEventHandler(OnCanExecuteOpenHelpTopics));
        }

        /// <summary>
        /// The command is bound first and the parameter is then assigned to the window's input
        /// bindings for Help, so key gestures on that window carry the given parameter.
        /// </summary>
        public static void BindOpenHelpCommandToWindow(Window window, object keyGestureCommandParameter)
        {
            CommandsBase.BindCommandToWindow(window, ApplicationCommands.Help,
                                          new ExecutedRoutedEventHandler(OnExecutedOpenHelpTopics),
                                          new CanExecuteRoutedEventHandler(OnCanExecuteOpenHelpTopics));

            //associate the KeyGestures in the window's registry with the command parameter
            CommandsBase.AssignCommandParameterToInputBindings(window, ApplicationCommands.Help, keyGestureCommandParameter);
        }

        /// <summary>
        /// With custom handlers the default executed handler is not bound, so this binding never
        /// raises OpenHelpEvent; only OnExecutedOpenHelpTopics does that.
        /// </summary>
        public static void BindOpenHelpCommandToWindow(Window window, ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ApplicationCommands.Help,
                                           theExecutedHandler, theCanExecuteHandler);
        }

        public static void BindOpenHelpCommandToWindow(Window window, object keyGestureCommandParameter, ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToWindow(window, ApplicationCommands.Help,
                                           theExecutedHandler, theCanExecuteHandler);

            //associate the KeyGestures in the window's registry with the command parameter
            CommandsBase.AssignCommandParameterToInputBindings(window, ApplicationCommands.Help, keyGestureCommandParameter);
        }

        /// <summary>
        /// UIElement variants bind at element scope and have no overload that attaches a
        /// key-gesture parameter.
        /// </summary>
        public static void BindOpenHelpCommandToUIElement(UIElement uiElement)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ApplicationCommands.Help,
                                             new ExecutedRoutedEventHandler(OnExecutedOpenHelpTopics),
                                             new CanExecuteRoutedEventHandler(OnCanExecuteOpenHelpTopics));
        }

        public static void BindOpenHelpCommandToUIElement(UIElement uiElement, ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandsBase.BindCommandToUIElement(uiElement, ApplicationCommands.Help,
                                             theExecutedHandler, theCanExecuteHandler);
        }

        /// <summary>
        /// Passes an empty resource key to CommandsBase; use the keyed overload below to name a
        /// specific resource.
        /// </summary>
        public static void BindOpenHelpKeyGestureToCommandFromResource()
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ApplicationCommands.Help, "");
        }

        public static void BindOpenHelpKeyGestureToCommandFromResource(string theResourceKey)
        {
            CommandsBase.BindKeyGestureToCommandFromResource(ApplicationCommands.Help, theResourceKey);
        }

        /// <summary>
        /// Takes the gesture text directly instead of looking it up in resources.
        /// </summary>
        public static void BindOpenHelpKeyGestureToCommandFromString(string theInputGestureString)
        {
            CommandsBase.BindKeyGestureToCommandFromString(ApplicationCommands.Help, theInputGestureString);
        }

        /// <summary>
        /// Subscribers receive the literal string "GlobalAppCommand" as sender, not the window or
        /// element that ran the command.
        /// </summary>
        public static event EventHandler<OpenHelpEventArgs> OpenHelpEvent; 

        private static void OnOpenHelpTopics(OpenHelpEventArgs e)
        {
            if (OpenHelpEvent != null)
                OpenHelpEvent.Invoke("GlobalAppCommand", e);
        }

        private static void OnCanExecuteOpenHelpTopics(object sender, CanExecuteRoutedEventArgs e)
        {
            // OPENHELP can be executed always
            e.CanExecute = true;
            // Marking the query handled stops it from routing further, so no outer handler can
            // disable Help.
            e.Handled = true;
        }

        private static void OnExecutedOpenHelpTopics(object sender, ExecutedRoutedEventArgs e)
        {
            // The args are built from null, so neither the sender nor the command parameter of the
            // executed event reaches subscribers.
            OpenHelpEventArgs openHelpArgs = new OpenHelpEventArgs(null);
            if (openHelpArgs != null)
            {
                log.Info("Raising the OpenHelpTopics Event");
                OnOpenHelpTopics(openHelpArgs);
            }
            else
            {
                log.Error("Unable to execute OpenHelpTopics callback");
                return;
            }
        }
        #endregion
    }
}
