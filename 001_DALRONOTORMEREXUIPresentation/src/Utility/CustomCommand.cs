/*
 * Wraps an action and an optional predicate as a WPF command. Whether it is enabled is asked again
 * each time the command manager raises RequerySuggested, so the command never has to raise its own
 * change event.
 */
using System;
using System.Windows.Input;

namespace DALRONO.TORMEREX.UIPresentation.Utility
{
    /// <summary>
    /// A command that runs an action with the command parameter, when its predicate allows.
    /// </summary>
    public class CustomCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Predicate<object> _canExecute;

        public CustomCommand(Action<object> execute, Predicate<object> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A null predicate leaves the command always enabled.
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            // The action is called without a check, so the constructor must be given a non-null
            // one.
            _execute(parameter);
        }
    }
}
