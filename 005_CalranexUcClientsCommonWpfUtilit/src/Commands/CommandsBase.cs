/*
 * Static helpers that wire WPF routed commands to keyboard gestures and handlers, plus two
 * DependencyObject classes used as command parameters. Gesture text, given directly or looked up
 * as an application resource, is parsed into a KeyGesture and added to the command's own
 * InputGestures. CommandBindings are built from an Executed and an optional CanExecute handler and
 * added to a window or element. The AssignCommandParameterToInputBindings overloads then copy the
 * gestures into InputBindings that carry a fixed parameter, so gestures must already be bound when
 * they run. Expected failures are logged at debug level and reported as false or as a silent no-op
 * instead of being thrown.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Calranex.Uc.Clients.Common.WpfServicesClient.Data;
using System.Reflection;
using System.Diagnostics;
using System.Management;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Commands
{
    public static class CommandsBase
    {
        /// <summary>
        /// The static initializer is the current method here, so DeclaringType is CommandsBase and
        /// every message goes to a logger named after this class.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Returns true when the gesture is added to the command's InputGestures. Empty or null
        /// text and a null command are logged and return false without throwing.
        /// </summary>
        public static bool BindKeyGestureToCommandFromString(RoutedCommand theCommand, String inputKeyGestureString)
        {
            bool succeeded = false;

            if (theCommand == null)
            {
                log.Debug("Unable to bind the KeyGesture to a command: The command specified was NULL");
                return false;
            }

            if (String.IsNullOrEmpty(inputKeyGestureString))
            {
                log.Debug("Unable to bind the KeyGesture for the [" + theCommand.Name + "] command: The gesture text was empty or null");
                return false;
            }

            try
            {
                // The converter parses text such as "Ctrl+S" into Key.S with ModifierKeys.Control.
                // A bare letter such as "S" has no modifier, so KeyGesture rejects it with
                // NotSupportedException, which the first catch below logs before returning false.
                KeyGestureConverter keyGestureConverter = new KeyGestureConverter();
                if (keyGestureConverter != null)
                {
                    // Exception types other than the two caught below reach the caller unchanged.
                    KeyGesture keyGesture = (KeyGesture)keyGestureConverter.ConvertFromString(inputKeyGestureString);
                    if (keyGesture != null)
                    {
                        // IList.Add returns the index the item was placed at, which is 0 or more
                        // whenever the gesture has been added.
                        int addResult = theCommand.InputGestures.Add(keyGesture);
                        if (addResult >= 0)
                        {
                            log.Debug("The KeyGesture [" + inputKeyGestureString + "] was successfully bound to the command [" + theCommand.Name + "]");
                            succeeded = true;
                        }
                        else
                        {
                            log.Debug("The KeyGesture [" + inputKeyGestureString + "] could not be bound to the command [" + theCommand.Name + "]");

                        }
                    }
                    else
                    {
                        log.Debug("Unable to bind the KeyGesture for the [" + theCommand.Name + "] command: KeyGestureConverter failed to convert the gesture text to a KeyGesture");
                    }
                }
            }
            catch (NotSupportedException)
            {
                log.Debug("The KeyGesture [" + inputKeyGestureString + "] could not be bound to the command [" + theCommand.Name + "]: An Not Supported Exception was encountered");
            }
            catch (ArgumentNullException)
            {
                log.Debug("The KeyGesture [" + inputKeyGestureString + "] could not be bound to the command [" + theCommand.Name + "]: An Argument Null Exception was encountered");
            }

            return succeeded;
        }

        /// <summary>
        /// Lets gesture text live in application resources rather than in code. The text is
        /// resolved before anything is parsed, and the same null-command and empty-text rules apply
        /// as in BindKeyGestureToCommandFromString.
        /// </summary>
        public static bool BindKeyGestureToCommandFromResource(RoutedCommand theCommand, String theGestureTextResourceKey)
        {
            if (theCommand == null)
            {
                log.Debug("Unable to bind the KeyGesture to a command: The command specified was NULL");
                return false;
            }

            if (String.IsNullOrEmpty(theGestureTextResourceKey))
            {
                log.Debug("Unable to bind the KeyGesture for the [" + theCommand.Name + "] command: The gesture text resource key was empty or null");
                return false;
            }

            // TryFindResource returns null for a missing key, and the "as String" cast also yields
            // null for a resource of any other type, so both cases fall into the empty-text branch
            // below.
            String gestureString = (Application.Current.TryFindResource(theGestureTextResourceKey)) as String;
            if (String.IsNullOrEmpty(gestureString))
            {
                log.Debug("Unable to bind the KeyGesture for the [" + theCommand.Name + "] command: The gesture text was empty or null");
                return false;
            }

            // Parsing and adding are delegated so both entry points share one set of rules and log
            // messages.
            return BindKeyGestureToCommandFromString(theCommand, gestureString);
        }

        /// <summary>
        /// Returns true when the new binding is added to the window's
        /// CommandBindings. A null window or command, or
        /// a missing Executed handler, is logged and returns false.
        /// </summary>
        public static bool BindCommandToWindow(Window window, RoutedCommand theCommand, ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            // Stays false unless the Add below succeeds, so every path that leaves early through a
            // log call returns false.
            bool boundCommand = false;

            try
            {
                if (window != null)
                {
                    // A null command or missing Executed handler makes CreateCommandBinding log
                    // the reason and return null, so this method returns false without a second
                    // message.
                    CommandBinding commandBinding = CreateCommandBinding(theCommand, theExecutedHandler, theCanExecuteHandler);
                    if (commandBinding != null)
                    {
                        // Add returns the new item's index, which is 0 or more whenever the
                        // binding was added.
                        int addResult = window.CommandBindings.Add(commandBinding);
                        if (addResult >= 0)
                        {
                            boundCommand = true;
                        }
                        else
                        {
                            log.Debug("Unable to Add Command Binding To Window: Add Binding Failed");
                        }
                    }
                }
                else
                {
                    log.Debug("Unable to Add Command Binding To Window: No Window To Bind To was specified");
                }
            }
            catch (NotSupportedException)
            {
                log.Debug("Unable to Bind Command to Window:  CommandBinding is Null Exception Raised");
            }
            return boundCommand;
        }

        /// <summary>
        /// Same rules as BindCommandToWindow, applied to an element's own CommandBindings. True
        /// whenever the binding is added.
        /// </summary>
        public static bool BindCommandToUIElement(UIElement uiElement, RoutedCommand theCommand, ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            bool boundCommand = false;

            try
            {
                if (uiElement != null)
                {
                    CommandBinding commandBinding = CreateCommandBinding(theCommand, theExecutedHandler, theCanExecuteHandler);
                    if (commandBinding != null)
                    {
                        int addResult = uiElement.CommandBindings.Add(commandBinding);
                        if (addResult >= 0)
                        {
                            boundCommand = true;
                        }
                        else
                        {
                            log.Debug("Unable to Add Command Binding To UIElement: Add Binding Failed");
                        }
                    }
                }
                else
                {
                    log.Debug("Unable to Add Command Binding To UIElement: No Window To Bind To was specified");
                }
            }
            catch (NotSupportedException)
            {
                log.Debug("Unable to Bind Command to UIElement:  CommandBinding is Null Exception Raised");
            }
            return boundCommand;
        }


        /// <summary>
        /// For every CommandBinding already on the window, one new InputBinding is added per
        /// gesture of its command, each carrying the given parameter, so a key press executes the
        /// command with that parameter instead of null. For example, a window with two bindings,
        /// one whose command has Ctrl+S and Ctrl+Shift+S and one with no gestures, gains two
        /// InputBindings. Call it after BindCommandToWindow and gesture binding, since gestures
        /// added later are not copied.
        /// </summary>
        public static void AssignCommandParameterToInputBindings(Window theWindowToBindWith, Object theCommandParameter)
        {
            try
            {
                if (theWindowToBindWith != null)
                {
                    if (theCommandParameter != null)
                    {
                        // Each call adds fresh InputBindings; earlier ones on the window are not
                        // removed or compared.
                        foreach (CommandBinding commandBinding in theWindowToBindWith.CommandBindings)
                        {
                            // Each binding's command is cast to RoutedCommand to reach its
                            // InputGestures collection.
                            RoutedCommand command = (RoutedCommand)commandBinding.Command;
                            // A command without gestures contributes no InputBindings.
                            if (command.InputGestures.Count > 0)
                            {
                                foreach (InputGesture gesture in command.InputGestures)
                                {
                                    // The new InputBinding holds the parameter object itself, so
                                    // changes made later to that object are seen when the gesture
                                    // fires.
                                    InputBinding inputBinding = new InputBinding(command, gesture);
                                    inputBinding.CommandParameter = theCommandParameter;
                                    theWindowToBindWith.InputBindings.Add(inputBinding);
                                }
                            }
                        }
                    }
                    else
                    {
                        log.Debug("Unable to Assign Command Parameter to inputing binding:  CommandParameter is NULL");
                    }
                }
                else
                {
                    log.Debug("Unable to Assign Command Parameter to inputing binding:  Window is NULL");
                }
            }
            catch (NotSupportedException)
            {
                log.Debug("Unable to Bind Command to UIElement:  CommandBinding is Null Exception Raised");
            }
        }



        /// <summary>
        /// Targets a single command instead of walking the window's CommandBindings, so the command
        /// need not be bound on this window for its gestures to be copied.
        /// </summary>
        public static void AssignCommandParameterToInputBindings(Window theWindowToBindWith, RoutedCommand command, Object theCommandParameter)
        {
            try
            {
                if (command != null)
                {
                    if (theCommandParameter != null)
                    {
                        // An empty gesture list leaves the window's InputBindings untouched.
                        if (command.InputGestures.Count > 0)
                        {
                            foreach (InputGesture gesture in command.InputGestures)
                            {
                                InputBinding inputBinding = new InputBinding(command, gesture);
                                inputBinding.CommandParameter = theCommandParameter;
                                theWindowToBindWith.InputBindings.Add(inputBinding);
                            }
                        }
                    }
                    else
                    {
                        log.Debug("Unable to Assign Command Parameter to inputing binding:  CommandParameter is NULL");
                    }
                }
                else
                {
                    log.Debug("Unable to Assign Command Parameter to command's inputing binding:  Command is NULL");
                }
            }
            catch (NotSupportedException)
            {
                log.Debug("Unable to Bind Command to UIElement:  CommandBinding is Null Exception Raised");
            }
        }

        /// <summary>
        /// Works like the Window overload that walks CommandBindings, but reads and writes the
        /// element's own CommandBindings and InputBindings, so it should follow
        /// BindCommandToUIElement on the same element.
        /// </summary>
        public static void AssignCommandParameterToInputBindings(UIElement theUIElementToBindWith, Object theCommandParameter)
        {
            try
            {
                if (theUIElementToBindWith != null)
                {
                    if (theCommandParameter != null)
                    {
                        foreach (CommandBinding commandBinding in theUIElementToBindWith.CommandBindings)
                        {
                            RoutedCommand command = (RoutedCommand)commandBinding.Command;
                            if (command.InputGestures.Count > 0)
                            {
                                foreach (InputGesture gesture in command.InputGestures)
                                {
                                    InputBinding inputBinding = new InputBinding(command, gesture);
                                    inputBinding.CommandParameter = theCommandParameter;
                                    theUIElementToBindWith.InputBindings.Add(inputBinding);
                                }
                            }
                        }
                    }
                    else
                    {
                        log.Debug("Unable to Assign Command Parameter to inputing binding:  CommandParameter is NULL");
                    }
                }
                else
                {
                    log.Debug("Unable to Assign Command Parameter to inputing binding:  Window is NULL");
                }
            }
            catch (NotSupportedException)
            {
                log.Debug("Unable to Bind Command to UIElement:  CommandBinding is Null Exception Raised");
            }
        }

        /// <summary>
        /// Works like the Window overload for one command: every gesture of that command becomes an
        /// InputBinding on the element carrying the parameter.
        /// </summary>
        public static void AssignCommandParameterToInputBindings(UIElement theUIElementToBindWith, RoutedCommand command, Object theCommandParameter)
        {
            try
            {
                if (command != null)
                {
                    if (theCommandParameter != null)
                    {
                        if (command.InputGestures.Count > 0)
                        {
                            foreach (InputGesture gesture in command.InputGestures)
                            {
                                InputBinding inputBinding = new InputBinding(command, gesture);
                                inputBinding.CommandParameter = theCommandParameter;
                                theUIElementToBindWith.InputBindings.Add(inputBinding);
                            }
                        }
                    }
                    else
                    {
                        log.Debug("Unable to Assign Command Parameter to inputing binding:  CommandParameter is NULL");
                    }
                }
                else
                {
                    log.Debug("Unable to Assign Command Parameter to command's inputing binding:  Command is NULL");
                }
            }
            catch (NotSupportedException)
            {
                log.Debug("Unable to Bind Command to UIElement:  CommandBinding is Null Exception Raised");
            }
        }

        /// <summary>
        /// Shared by BindCommandToWindow and BindCommandToUIElement. An Executed handler is
        /// required and CanExecute is optional; every other combination logs its reason and returns
        /// null, which callers treat as failure.
        /// </summary>
        private static CommandBinding CreateCommandBinding(RoutedCommand theCommand, ExecutedRoutedEventHandler theExecutedHandler, CanExecuteRoutedEventHandler theCanExecuteHandler)
        {
            CommandBinding commandBinding = null;
            if (theCommand != null)
            {
                if (theExecutedHandler != null && theCanExecuteHandler != null)
                {
                    commandBinding = new CommandBinding(theCommand, theExecutedHandler, theCanExecuteHandler);
                }
                else if (theExecutedHandler != null && theCanExecuteHandler == null)
                {
                    // With no CanExecute handler, WPF reports the command as executable wherever
                    // this binding handles it.
                    commandBinding = new CommandBinding(theCommand, theExecutedHandler);
                }
                else if (theExecutedHandler == null && theCanExecuteHandler != null)
                {
                    // A CanExecute handler alone cannot be bound, because a binding without
                    // Executed would let the command be enabled but do nothing.
                    log.Debug("Unable to Create Command Binding: No Executed Event Handler Found");
                }
                else
                {
                    log.Debug("Unable to Create Command Binding: No Event Handlers were specified");
                }
            }
            else
            {
                log.Debug("Unable to Create Command Binding: No Command was specified");
            }
            return commandBinding;
        }
    }

    /// <summary>
    /// Bundles a conversation, caller-supplied data and a source hint into one object to pass as a
    /// command parameter. As a DependencyObject its values are stored as dependency properties and
    /// it must be used on the thread that created it.
    /// </summary>
    public class ConversationCommandParameter : DependencyObject
    {
        /// <summary>
        /// Sets all three values at once; each may be null, which matches the registered defaults.
        /// </summary>
        public ConversationCommandParameter(Conversation theConversation, object userData, String theCommandSourceHint)
        {
            CurrentConversation = theConversation;
            CommandUserData = userData;
            CommandSourceHint = theCommandSourceHint;
        }

        public Conversation CurrentConversation
        {
            get { return (Conversation)GetValue(CurrentConversationProperty); }
            set { SetValue(CurrentConversationProperty, value); }
        }

        /// <summary>
        /// The registered name matches the CLR property name, as WPF bindings and XAML expect; the
        /// default value is null.
        /// </summary>
        public static readonly DependencyProperty CurrentConversationProperty =
            DependencyProperty.Register("CurrentConversation", typeof(Conversation), typeof(ConversationCommandParameter), new UIPropertyMetadata(null));


        public object CommandUserData
        {
            get { return (object)GetValue(CommandUserDataProperty); }
            set { SetValue(CommandUserDataProperty, value); }
        }

        /// <summary>
        /// Registered against this owner type, so the identically named property on
        /// MergeConversationCommandParameter is a separate registration and does not clash.
        /// </summary>
        public static readonly DependencyProperty CommandUserDataProperty =
            DependencyProperty.Register("CommandUserData", typeof(object), typeof(ConversationCommandParameter), new UIPropertyMetadata(null));

        //Identifier string signifying the source of the command
        public String CommandSourceHint
        {
            get { return (String)GetValue(CommandSourceHintProperty); }
            set { SetValue(CommandSourceHintProperty, value); }
        }

        /// <summary>
        /// Holds free text naming where the command came from; nothing in this class checks its
        /// value.
        /// </summary>
        public static readonly DependencyProperty CommandSourceHintProperty =
            DependencyProperty.Register("CommandSourceHint", typeof(String), typeof(ConversationCommandParameter), new UIPropertyMetadata(null));

    }

    /// <summary>
    /// Carries two conversations, destination and target, together with user data and a source
    /// hint, for use as the command parameter of a merge command.
    /// </summary>
    public class MergeConversationCommandParameter : DependencyObject
    {
        /// <summary>
        /// Arguments map in order onto DestinationConversation, TargetConversation, CommandUserData
        /// and CommandSourceHint; passing the two conversations in swapped order silently swaps
        /// their roles.
        /// </summary>
        public MergeConversationCommandParameter(Conversation theDestConversation, Conversation theTargetConversation, object userData, String theCommandSourceHint)
        {
            DestinationConversation = theDestConversation;
            TargetConversation = theTargetConversation;
            CommandUserData = userData;
            CommandSourceHint = theCommandSourceHint;
        }

        public Conversation DestinationConversation
        {
            get { return (Conversation)GetValue(DestinationConversationProperty); }
            set { SetValue(DestinationConversationProperty, value); }
        }

        /// <summary>
        /// Defaults to null; the constructor sets it from theDestConversation.
        /// </summary>
        public static readonly DependencyProperty DestinationConversationProperty =
            DependencyProperty.Register("DestinationConversation", typeof(Conversation), typeof(MergeConversationCommandParameter), new UIPropertyMetadata(null));


        public Conversation TargetConversation
        {
            get { return (Conversation)GetValue(TargetConversationProperty); }
            set { SetValue(TargetConversationProperty, value); }
        }

        /// <summary>
        /// Defaults to null; the constructor sets it from theTargetConversation.
        /// </summary>
        public static readonly DependencyProperty TargetConversationProperty =
            DependencyProperty.Register("TargetConversation", typeof(Conversation), typeof(MergeConversationCommandParameter), new UIPropertyMetadata(null));

        public object CommandUserData
        {
            get { return (object)GetValue(CommandUserDataProperty); }
            set { SetValue(CommandUserDataProperty, value); }
        }

        /// <summary>
        /// Same name as in ConversationCommandParameter, but a different owner type, so the
        /// registrations stay independent.
        /// </summary>
        public static readonly DependencyProperty CommandUserDataProperty =
            DependencyProperty.Register("CommandUserData", typeof(object), typeof(MergeConversationCommandParameter), new UIPropertyMetadata(null));

        //Identifier string signifying the source of the command
        public String CommandSourceHint
        {
            get { return (String)GetValue(CommandSourceHintProperty); }
            set { SetValue(CommandSourceHintProperty, value); }
        }

        /// <summary>
        /// Like the one in ConversationCommandParameter, it stores the source hint as given without
        /// validating it.
        /// </summary>
        public static readonly DependencyProperty CommandSourceHintProperty =
            DependencyProperty.Register("CommandSourceHint", typeof(String), typeof(MergeConversationCommandParameter), new UIPropertyMetadata(null));

    }

}
