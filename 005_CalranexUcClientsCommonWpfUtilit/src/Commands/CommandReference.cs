/*
 * Wraps another ICommand so it can be held and bound through the Command dependency property.
 * CanExecute and Execute are forwarded to the inner command. A handler on the inner command's
 * CanExecuteChanged re-raises that event with this proxy as the sender, and the handler is moved
 * from the old command to the new one whenever Command changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Commands
{
    public class CommandReference : Freezable, ICommand
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command",
            typeof(ICommand),
            typeof(CommandReference),
            new PropertyMetadata(OnCommandChanged));

        /// <summary>
        /// The same delegate instance is used to subscribe and unsubscribe, so the removal in
        /// OnCommandChanged matches the earlier addition. The field also keeps the delegate alive
        /// for commands that hold handlers weakly.
        /// </summary>
        private readonly EventHandler innerCanExecuteChangedHandler;

        public CommandReference()
        {
            innerCanExecuteChangedHandler = OnInnerCanExecuteChanged;
        }

        public ICommand Command
        {
            get { return (ICommand) GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public bool CanExecute(object parameter)
        {
            // Returns false when no inner command is set.
            return Command != null && Command.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            Command.Execute(parameter);
        }

        public event EventHandler CanExecuteChanged;

        private void OnInnerCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private static void OnCommandChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // The property is registered with CommandReference as its owner, so d is expected to
            // be a CommandReference.
            var commandReference = d as CommandReference;
            var oldCommand = e.OldValue as ICommand;
            var command = e.NewValue as ICommand;

            if (oldCommand != null)
            {
                // The proxy listens to the inner command with its own handler and raises
                // CanExecuteChanged itself, so handlers added at any time are notified.
                oldCommand.CanExecuteChanged -=
                    commandReference.innerCanExecuteChangedHandler;
            }

            if (command != null)
            {
                command.CanExecuteChanged +=
                    commandReference.innerCanExecuteChangedHandler;
            }
        }

        #region Freezable
        /// <summary>
        /// Freezable uses this to create a new, empty instance when the object is cloned.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new CommandReference();
        }
        #endregion
    }
}
