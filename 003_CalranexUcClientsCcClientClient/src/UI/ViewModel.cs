using System;
using System.Windows;

using Calranex.Uc.Clients.Common.WpfUtilities.Commands;

namespace Calranex.Uc.Clients.CcClient.Client.UI
{
    /// <summary>
    /// This base class derives from DependencyObject so that subclasses can expose dependency
    /// properties for binding. Those properties are thread-affine, so they are set from the UI
    /// thread.
    /// </summary>
    public class ViewModel : DependencyObject
    {
        /// <summary>
        /// Creates a new DelegateCommand with the specified parameter <see cref="System.Action{object}"/>.
        /// </summary>
        /// <param name="action">action the command performs when executed</param>
        /// <param name="canExecuteAction">predicate determining if command can be executed</param>
        /// <returns>a new DelegateCommand</returns>
        protected CommandImpl CreateCommand(Action<object> action, Func<object, bool> canExecuteAction)
        {
            // The command's CanExecuteChanged is raised only by NotifyCanExecuteChanged, not
            // automatically.
            return new CommandImpl(action, canExecuteAction);
        }

        /// <summary>
        /// Creates a new DelegateCommand with the specified parameter <see cref="System.Action{object}"/>.
        /// </summary>
        /// <param name="action">action the command performs when executed</param>
        /// <returns>a new DelegateCommand</returns>
        protected CommandImpl CreateCommand(Action<object> action)
        {
            return new CommandImpl(action);
        }

        /// <summary>
        /// A hook to allow some commands to be notified when the CanExecute state
        /// of a command has changed.
        /// 
        /// Allows commands based on DelegateCommand to raise the CanExecuteChanged event
        /// to notify the UI that this command's CanExecute method should be queried.
        /// </summary>
        public class CommandImpl : DelegateCommand<object>
        {
            public CommandImpl(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
                : base(executeMethod, canExecuteMethod)
            {
            }

            public CommandImpl(Action<object> executeMethod)
                : base(executeMethod)
            {
            }

            /// <summary>
            /// Raises the <see cref="DelegateCommand.CanExecuteChanged" /> event.
            /// </summary>
            public void NotifyCanExecuteChanged()
            {
                // Callers must invoke this whenever an input to canExecute changes; otherwise
                // bound controls keep a stale enabled state.
                this.RaiseCanExecuteChanged();
            }
        }
    }
}
