using System;
using System.Windows.Input;

namespace Calranex.Uc.Clients.Common.WpfUtilities.Commands
{
    /// <summary>
    /// An ICommand whose Execute and CanExecute call the given delegates with the command
    /// parameter. Bound controls re-query CanExecute on RaiseCanExecuteChanged and whenever WPF
    /// suggests it, since nothing raises CanExecuteChanged when the selection or the session
    /// state the menu commands test changes.
    /// </summary>
    /// <typeparam name="T">type of the command parameter</typeparam>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> executeMethod;

        private readonly Func<T, bool> canExecuteMethod;

        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            this.executeMethod = executeMethod;
            this.canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged;

        event EventHandler ICommand.CanExecuteChanged
        {
            add
            {
                this.CanExecuteChanged += value;
                CommandManager.RequerySuggested += value;
            }

            remove
            {
                this.CanExecuteChanged -= value;
                CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>
        /// Gets or sets the text that describes the command.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the key of the command's keyboard shortcut.
        /// </summary>
        public Key GestureKey { get; set; }

        /// <summary>
        /// Gets or sets the modifier keys of the command's keyboard shortcut.
        /// </summary>
        public ModifierKeys GestureModifier { get; set; }

        /// <summary>
        /// Gets or sets the keyboard shortcut as shown to the user, e.g. "Ctrl+1".
        /// </summary>
        public string KeyGestureText { get; set; }

        public bool CanExecute(object parameter)
        {
            // Without a predicate the command can always execute.
            return this.canExecuteMethod == null || this.canExecuteMethod((T)parameter);
        }

        public void Execute(object parameter)
        {
            this.executeMethod((T)parameter);
        }

        /// <summary>
        /// Raises the <see cref="CanExecuteChanged" /> event.
        /// </summary>
        protected void RaiseCanExecuteChanged()
        {
            EventHandler handler = this.CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A DelegateCommand whose delegates take no parameter; the command parameter is ignored.
    /// </summary>
    public class DelegateCommand : DelegateCommand<object>, ICommand
    {
        public DelegateCommand(Action executeMethod)
            : base(parameter => executeMethod())
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(parameter => executeMethod(), parameter => canExecuteMethod())
        {
        }
    }
}
